// Stand-in for ABP (Volo.Abp).
namespace Volo.Abp.Application.Services;

public interface IApplicationService
{
}
