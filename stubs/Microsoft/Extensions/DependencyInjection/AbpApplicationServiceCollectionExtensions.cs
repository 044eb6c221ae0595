// Stand-in for ABP.
using System.Reflection;
using Volo.Abp.Application.Services;
using Volo.Abp.DependencyInjection;
using Volo.Abp.Domain.Repositories;
using Volo.Abp.Domain.Repositories.EntityFrameworkCore;
using Volo.Abp.Modularity;

namespace Microsoft.Extensions.DependencyInjection;

public static class AbpApplicationServiceCollectionExtensions
{
    public static IServiceCollection AddApplication<TStartupModule>(this IServiceCollection services) where TStartupModule : AbpModule
    {
        var modules = new List<AbpModule>();
        AddModule(typeof(TStartupModule), modules);
        services.AddOptions().AddLogging().AddMemoryCache().AddLocalization();
        // This stub gives every entity an EF Core repository, whereas ABP adds default
        // repositories only when the DbContext registration asks for them.
        services.AddTransient(typeof(IRepository<,>), typeof(EfCoreRepository<,>));
        services.AddSingleton<IReadOnlyList<AbpModule>>(modules);
        foreach (var assembly in modules.Select(m => m.GetType().Assembly).Distinct())
        {
            AddAssembly(services, assembly);
        }
        var context = new ServiceConfigurationContext(services);
        foreach (var module in modules)
        {
            module.ServiceConfigurationContext = context;
            // Only ConfigureServices runs here; ABP also calls PreConfigureServices and
            // PostConfigureServices on every module.
            module.ConfigureServices(context);
        }
        return services;
    }

    public static void InitializeApplication(this IServiceProvider serviceProvider)
    {
        foreach (var module in serviceProvider.GetRequiredService<IReadOnlyList<AbpModule>>())
        {
            // ABP also runs the pre- and post-initialization hooks, which this stub skips.
            module.OnApplicationInitialization(serviceProvider);
        }
    }

    private static void AddModule(Type moduleType, List<AbpModule> modules)
    {
        if (modules.Any(m => m.GetType() == moduleType))
        {
            return;
        }
        foreach (var dependency in moduleType.GetCustomAttributes<DependsOnAttribute>().SelectMany(a => a.DependedTypes))
        {
            AddModule(dependency, modules);
        }
        modules.Add((AbpModule)Activator.CreateInstance(moduleType));
    }

    private static void AddAssembly(IServiceCollection services, Assembly assembly)
    {
        foreach (var type in assembly.GetTypes().Where(t => t.IsClass && !t.IsAbstract && !t.IsGenericTypeDefinition))
        {
            var lifetime = type.IsAssignableTo(typeof(ISingletonDependency)) ? ServiceLifetime.Singleton
                : type.IsAssignableTo(typeof(IScopedDependency)) ? ServiceLifetime.Scoped
                : type.IsAssignableTo(typeof(ITransientDependency)) ? ServiceLifetime.Transient : (ServiceLifetime?)null;
            if (lifetime == null)
            {
                continue;
            }
            services.Add(new ServiceDescriptor(type, serviceProvider =>
            {
                var instance = ActivatorUtilities.CreateInstance(serviceProvider, type);
                if (instance is ApplicationService applicationService)
                {
                    applicationService.LazyServiceProvider = serviceProvider;
                }
                return instance;
            }, lifetime.Value));
            foreach (var serviceType in type.GetInterfaces().Where(i => type.Name.EndsWith(i.Name.Split('`')[0].Substring(1))))
            {
                services.Add(new ServiceDescriptor(serviceType, serviceProvider => serviceProvider.GetRequiredService(type), lifetime.Value));
            }
        }
    }
}
