// Stand-in for ABP.
using Volo.Abp.DependencyInjection;

namespace Volo.Abp.MultiTenancy;

public class CurrentTenant : ICurrentTenant, IScopedDependency
{
    public Guid? Id { get; set; }
}
