/*
 * ABP module for the EF Core layer that depends on the domain module and configures nothing
 * itself.
 */
using Volo.Abp.Modularity;

namespace Zalvotia.Ics.Electric.EntityFrameworkCore;

[DependsOn(typeof(ElectricDomainModule))]
public class ElectricEntityFrameworkCoreModule : AbpModule
{
}
