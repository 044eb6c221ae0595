/*
 * ABP module for the contracts assembly; it overrides no setup hooks.
 */
using Volo.Abp.Modularity;

namespace Zalvotia.Ics.Electric;

public class ElectricApplicationContractsModule : AbpModule
{
}
