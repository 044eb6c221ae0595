// Stand-in for ABP.
using Volo.Abp.Modularity;

namespace Volo.Abp.Application;

/// <summary>
/// Empty here; ABP's module depends on and configures other modules.
/// </summary>
public class AbpDddApplicationModule : AbpModule
{
}
