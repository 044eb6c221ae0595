// Stand-in for ABP (Volo.Abp).
namespace Volo.Abp.Authorization;

public class AbpAuthorizationException : Exception
{
    public AbpAuthorizationException(string message) : base(message)
    {
    }
}
