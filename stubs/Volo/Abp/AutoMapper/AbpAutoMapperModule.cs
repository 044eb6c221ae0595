// Stand-in for ABP.
using AutoMapper;
using AutoMapper.Internal;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Options;
using Volo.Abp.Modularity;

namespace Volo.Abp.AutoMapper;

public class AbpAutoMapperModule : AbpModule
{
    public override void ConfigureServices(ServiceConfigurationContext context)
    {
        context.Services.AddSingleton<IMapper>(serviceProvider =>
        {
            var options = serviceProvider.GetRequiredService<IOptions<AbpAutoMapperOptions>>().Value;
            var configuration = new MapperConfiguration(expression => expression.AddMaps(options.Assemblies));
            foreach (var profile in options.ValidatedAssemblies.SelectMany(a => a.GetTypes()).Where(t => t.IsAssignableTo(typeof(Profile))))
            {
                configuration.Internal().AssertConfigurationIsValid(profile.FullName);
            }
            return configuration.CreateMapper(serviceProvider.GetService);
        });
    }

    public override void OnApplicationInitialization(IServiceProvider serviceProvider)
    {
        serviceProvider.GetRequiredService<IMapper>();
    }
}
