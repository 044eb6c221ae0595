// Stand-in for ABP.
using Microsoft.Extensions.Logging;

namespace Volo.Abp;

/// <summary>
/// Drops code, details and logLevel; ABP keeps them.
/// </summary>
public class UserFriendlyException : Exception
{
    public UserFriendlyException(string message, string code = null, string details = null, Exception innerException = null, LogLevel logLevel = LogLevel.Warning)
        : base(message, innerException)
    {
    }
}
