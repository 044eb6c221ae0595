// Stand-in for ABP.
namespace Microsoft.AspNetCore.Authorization;

/// <summary>
/// In this stub IsGrantedAsync authorizes a null user, whereas ABP passes the current principal.
/// </summary>
public static class AbpAuthorizationServiceExtensions
{
    public static async Task<bool> IsGrantedAsync(this IAuthorizationService authorizationService, string policyName)
        => (await authorizationService.AuthorizeAsync(null, null, policyName)).Succeeded;
}
