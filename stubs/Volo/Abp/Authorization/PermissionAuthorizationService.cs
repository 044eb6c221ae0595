// Stand-in for ABP.
using System.Security.Claims;
using Microsoft.AspNetCore.Authorization;
using Microsoft.Extensions.Options;
using Volo.Abp.DependencyInjection;
using Volo.Abp.Users;

namespace Volo.Abp.Authorization;

public class PermissionAuthorizationService : IAuthorizationService, ITransientDependency
{
    private readonly CurrentUserOptions _currentUser;

    public PermissionAuthorizationService(IOptions<CurrentUserOptions> currentUser)
    {
        _currentUser = currentUser.Value;
    }

    /// <summary>
    /// This ignores user and resource and checks only the configured list, whereas ABP checks
    /// stored permission grants.
    /// </summary>
    public Task<AuthorizationResult> AuthorizeAsync(ClaimsPrincipal user, object resource, string policyName)
        => Task.FromResult(_currentUser.GrantedPermissions.Contains(policyName) ? AuthorizationResult.Success() : AuthorizationResult.Failed());

    public Task<AuthorizationResult> AuthorizeAsync(ClaimsPrincipal user, object resource, IEnumerable<IAuthorizationRequirement> requirements)
        => throw new NotSupportedException();
}
