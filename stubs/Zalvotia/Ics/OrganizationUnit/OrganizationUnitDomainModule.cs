// Stand-in for the maker's OrganizationUnit module.
using Volo.Abp.AutoMapper;
using Volo.Abp.Modularity;

namespace Zalvotia.Ics.OrganizationUnit;

[DependsOn(typeof(AbpAutoMapperModule))]
public class OrganizationUnitDomainModule : AbpModule
{
    public override void ConfigureServices(ServiceConfigurationContext context)
    {
        Configure<AbpAutoMapperOptions>(options => options.AddMaps<OrganizationUnitDomainModule>());
    }
}
