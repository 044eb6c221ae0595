// Stand-in for ABP (Volo.Abp).
using Volo.Abp.DependencyInjection;

namespace Volo.Abp.MultiTenancy;

public class CurrentTenant : ICurrentTenant, IScopedDependency
{
    public Guid? Id { get; set; }
}
