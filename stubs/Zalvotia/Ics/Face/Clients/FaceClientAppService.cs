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

    public async Task<PagedResultDto<FaceClient>> GetAllListAsync(PagedAndSortedResultRequestDto input)
    {
        var faces = await _repository.GetListAsync();
        return new PagedResultDto<FaceClient>(faces.Count, faces);
    }

    public async Task BindAsync(Guid? faceId, string moduleCode, Guid clientId)
    {
        var face = await _repository.FindAsync(x => x.Id == faceId);
        if (face == null)
        {
            return;
        }
        face.ModuleCode = moduleCode;
        face.ModuleClientId = clientId;
        await _repository.UpdateAsync(face);
    }
}
