// Stand-in for ABP (Volo.Abp).
namespace Volo.Abp.Users;

public class CurrentUserOptions
{
    public List<string> GrantedPermissions { get; set; } = new();
}
