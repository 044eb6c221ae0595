// Stand-in for ABP (Volo.Abp).
namespace Volo.Abp.MultiTenancy;

public interface ICurrentTenant
{
    Guid? Id { get; }
}
