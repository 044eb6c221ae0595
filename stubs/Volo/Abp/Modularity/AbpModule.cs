// Stand-in for ABP.
using Microsoft.Extensions.DependencyInjection;

namespace Volo.Abp.Modularity;

/// <summary>
/// Unset context gives a null reference here; ABP throws its own exception.
/// </summary>
public abstract class AbpModule
{
    internal ServiceConfigurationContext ServiceConfigurationContext { get; set; }

    public virtual void ConfigureServices(ServiceConfigurationContext context)
    {
    }

    public virtual void OnApplicationInitialization(IServiceProvider serviceProvider)
    {
    }

    protected void Configure<TOptions>(Action<TOptions> configureOptions) where TOptions : class
        => ServiceConfigurationContext.Services.Configure(configureOptions);
}
