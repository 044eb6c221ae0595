// Stand-in for ABP.
using Volo.Abp.Application.Dtos;
using Volo.Abp.Domain.Entities;
using Volo.Abp.Domain.Repositories;

namespace Volo.Abp.Application.Services;

public abstract class CrudAppService<TEntity, TEntityDto, TKey, TGetListInput, TCreateInput>
    : CrudAppService<TEntity, TEntityDto, TKey, TGetListInput, TCreateInput, TCreateInput>
    where TEntity : Entity<TKey>
    where TGetListInput : PagedAndSortedResultRequestDto
{
    protected CrudAppService(IRepository<TEntity, TKey> repository) : base(repository)
    {
    }
}

public abstract class CrudAppService<TEntity, TEntityDto, TKey, TGetListInput, TCreateInput, TUpdateInput>
    : ReadOnlyAppService<TEntity, TEntityDto, TKey, TGetListInput>
    where TEntity : Entity<TKey>
    where TGetListInput : PagedAndSortedResultRequestDto
{
    protected virtual string CreatePolicyName { get; set; }
    protected virtual string UpdatePolicyName { get; set; }
    protected virtual string DeletePolicyName { get; set; }

    protected CrudAppService(IRepository<TEntity, TKey> repository) : base(repository)
    {
    }

    public virtual async Task<TEntityDto> CreateAsync(TCreateInput input)
    {
        await CheckPolicyAsync(CreatePolicyName);
        // Unlike ABP, this stub sets no TenantId on the new entity, where ABP fills it for
        // multi-tenant entities.
        var entity = ObjectMapper.Map<TCreateInput, TEntity>(input);
        return await MapToGetOutputDtoAsync(await Repository.InsertAsync(entity));
    }

    public virtual async Task<TEntityDto> UpdateAsync(TKey id, TUpdateInput input)
    {
        await CheckPolicyAsync(UpdatePolicyName);
        var entity = await Repository.GetAsync(id);
        ObjectMapper.Map(input, entity);
        return await MapToGetOutputDtoAsync(await Repository.UpdateAsync(entity));
    }

    public virtual async Task DeleteAsync(TKey id)
    {
        await CheckPolicyAsync(DeletePolicyName);
        // A missing id throws EntityNotFoundException here, whereas ABP's delete by id returns
        // quietly.
        await Repository.DeleteAsync(await Repository.GetAsync(id));
    }
}
