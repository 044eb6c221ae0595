// Stand-in for ABP.
namespace Volo.Abp.Application.Services;

public interface IApplicationService
{
}
