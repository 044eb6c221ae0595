// Stand-in for the maker's Face module.
using Volo.Abp.Application.Dtos;

namespace Zalvotia.Ics.Face.Clients;

public interface IFaceClientAppService
{
    Task<PagedResultDto<FaceClient>> GetAllListAsync(PagedAndSortedResultRequestDto input);
    Task BindAsync(Guid? faceId, string moduleCode, Guid clientId);
}
