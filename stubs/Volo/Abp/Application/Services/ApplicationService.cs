// Stand-in for ABP.
using Microsoft.AspNetCore.Authorization;
using Microsoft.Extensions.DependencyInjection;
using Volo.Abp.Authorization;
using Volo.Abp.DependencyInjection;
using Volo.Abp.MultiTenancy;
using Volo.Abp.ObjectMapping;

namespace Volo.Abp.Application.Services;

public abstract class ApplicationService : IApplicationService, ITransientDependency
{
    /// <summary>
    /// This is a plain IServiceProvider, unlike ABP's caching lazy provider, so each property
    /// resolves its service anew.
    /// </summary>
    public IServiceProvider LazyServiceProvider { get; set; }
    protected Type ObjectMapperContext { get; set; }
    protected Type LocalizationResource { get; set; }
    protected IObjectMapper ObjectMapper => LazyServiceProvider.GetRequiredService<IObjectMapper>();
    protected ICurrentTenant CurrentTenant => LazyServiceProvider.GetRequiredService<ICurrentTenant>();
    protected IAuthorizationService AuthorizationService => LazyServiceProvider.GetRequiredService<IAuthorizationService>();

    protected async Task CheckPolicyAsync(string policyName)
    {
        if (!string.IsNullOrEmpty(policyName) && !await AuthorizationService.IsGrantedAsync(policyName))
        {
            throw new AbpAuthorizationException($"{policyName} is not granted.");
        }
    }
}
