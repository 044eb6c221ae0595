// Stand-in for ABP.
namespace Volo.Abp.Users;

public class CurrentUserOptions
{
    public List<string> GrantedPermissions { get; set; } = new();
}
