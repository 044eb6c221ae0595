// Stand-in for the maker's Face module.
using Volo.Abp.Application.Dtos;
using Volo.Abp.DependencyInjection;
using Volo.Abp.Domain.Repositories;

namespace Zalvotia.Ics.Face.Clients;

public class FaceClientAppService : IFaceClientAppService, ITransientDependency
{
    private readonly IRepository<FaceClient, Guid> _repository;

    public FaceClientAppService(IRepository<FaceClient, Guid> repository)
    {
        _repository = repository;
    }

    public async Task<PagedResultDto<FaceClientDto>> GetAllListAsync(PagedAndSortedResultRequestDto input)
    {
        var faces = await _repository.GetListAsync();
        return new PagedResultDto<FaceClientDto>(faces.Count, faces.Select(x => new FaceClientDto { Id = x.Id, Name = x.Name, DeviceNo = x.DeviceNo }).ToList());
    }

    public async Task BindAsync(Guid? faceId, string moduleCode, Guid clientId)
    {
        if (!faceId.HasValue)
        {
            return;
        }
        var face = await _repository.GetAsync(faceId.Value);
        face.ModuleCode = moduleCode;
        face.ModuleClientId = clientId;
        await _repository.UpdateAsync(face);
    }
}
