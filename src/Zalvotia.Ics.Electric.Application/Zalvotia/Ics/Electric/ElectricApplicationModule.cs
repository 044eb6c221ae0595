/*
 * Configures the application module. It registers AutoMapper as this module's object mapper and
 * loads its profiles with validation on. It also has ABP publish distributed entity events for
 * ElectricClient, carrying an ElectricClientEto built by the profile's mapping.
 */
using Zalvotia.Abp.Sms.Shared;
using Zalvotia.Ics.Electric.Clients;
using Zalvotia.Ics.Electric.Clients.Etos;
using Zalvotia.Ics.MessageNumber;
using Zalvotia.Ics.OrganizationUnit;
using Microsoft.Extensions.DependencyInjection;
using Volo.Abp.Application;
using Volo.Abp.AutoMapper;
using Volo.Abp.Domain.Entities.Events.Distributed;
using Volo.Abp.Modularity;

namespace Zalvotia.Ics.Electric;

[DependsOn(
    typeof(ElectricDomainModule),
    typeof(ElectricApplicationContractsModule),
    typeof(AbpDddApplicationModule),
    typeof(AbpAutoMapperModule),
    typeof(AbpSmsSharedModule),
    typeof(OrganizationUnitDomainModule),
     typeof(MessageNumberDomainSharedModule)
    )]
public class ElectricApplicationModule : AbpModule
{
    public override void ConfigureServices(ServiceConfigurationContext context)
    {
        context.Services.AddAutoMapperObjectMapper<ElectricApplicationModule>();
        // With validate true, a profile in this assembly that leaves a checked member unmapped
        // throws during startup.
        Configure<AbpAutoMapperOptions>(options => { options.AddMaps<ElectricApplicationModule>(validate: true); });

        Configure<AbpDistributedEntityEventOptions>(options =>
        {
            // Creation, update and deletion of ElectricClient entities are published on the
            // distributed event bus.
            options.AutoEventSelectors.Add<ElectricClient>();
            options.EtoMappings.Add<ElectricClient, ElectricClientEto>();
        });
    }
}
