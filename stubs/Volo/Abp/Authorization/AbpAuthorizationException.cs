// Stand-in for ABP.
namespace Volo.Abp.Authorization;

public class AbpAuthorizationException : Exception
{
    public AbpAuthorizationException(string message) : base(message)
    {
    }
}
