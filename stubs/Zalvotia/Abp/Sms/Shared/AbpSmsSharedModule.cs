// Stand-in for the maker's Sms module.
using Volo.Abp.Modularity;

namespace Zalvotia.Abp.Sms.Shared;

public class AbpSmsSharedModule : AbpModule
{
}
