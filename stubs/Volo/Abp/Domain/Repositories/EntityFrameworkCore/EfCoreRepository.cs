// Stand-in for ABP.
using System.Linq.Expressions;
using AutoMapper;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Options;
using Volo.Abp.DependencyInjection;
using Volo.Abp.Domain.Entities;
using Volo.Abp.Domain.Entities.Events;
using Volo.Abp.Domain.Entities.Events.Distributed;
using Volo.Abp.EntityFrameworkCore;
using Volo.Abp.EventBus;
using Volo.Abp.EventBus.Distributed;
using Volo.Abp.Linq;

namespace Volo.Abp.Domain.Repositories.EntityFrameworkCore;

public class EfCoreRepository<TEntity, TKey> : IRepository<TEntity, TKey>, IAsyncQueryableExecuter, ITransientDependency
    where TEntity : Entity<TKey>
{
    protected IServiceProvider ServiceProvider { get; }
    protected AbpDbContext DbContext => ServiceProvider.GetRequiredService<AbpDbContext>();
    protected DbSet<TEntity> DbSet => DbContext.Set<TEntity>();
    public IAsyncQueryableExecuter AsyncExecuter => this;

    public EfCoreRepository(IServiceProvider serviceProvider)
    {
        ServiceProvider = serviceProvider;
    }

    public Task<List<T>> ToListAsync<T>(IQueryable<T> queryable) => queryable.ToListAsync();

    public Task<IQueryable<TEntity>> GetQueryableAsync() => Task.FromResult<IQueryable<TEntity>>(DbSet);

    public Task<List<TEntity>> GetListAsync() => DbSet.ToListAsync();

    public async Task<TEntity> GetAsync(TKey id)
        => await FindAsync(e => e.Id.Equals(id)) ?? throw new EntityNotFoundException(typeof(TEntity), id);

    public Task<TEntity> FindAsync(Expression<Func<TEntity, bool>> predicate) => DbSet.FirstOrDefaultAsync(predicate);

    public Task<bool> AnyAsync(Expression<Func<TEntity, bool>> predicate) => DbSet.AnyAsync(predicate);

    /// <summary>
    /// This saves at once, whereas ABP's InsertAsync waits for the unit of work unless autoSave is
    /// true.
    /// </summary>
    public Task<TEntity> InsertAsync(TEntity entity) => SaveAsync(DbSet.Add(entity).Entity);

    public Task<TEntity> UpdateAsync(TEntity entity) => SaveAsync(DbSet.Update(entity).Entity);

    public async Task DeleteAsync(TEntity entity)
    {
        if (entity is ISoftDelete softDelete)
        {
            softDelete.IsDeleted = true;
            DbSet.Update(entity);
        }
        else
        {
            DbSet.Remove(entity);
        }
        await SaveAsync(entity);
    }

    private async Task<TEntity> SaveAsync(TEntity entity)
    {
        try
        {
            foreach (var handler in ServiceProvider.GetServices<ILocalEventHandler<EntityChangedEventData<TEntity>>>())
            {
                await handler.HandleEventAsync(new EntityChangedEventData<TEntity>(entity));
            }
        }
        catch
        {
            DbContext.ChangeTracker.Clear();
            throw;
        }
        await DbContext.SaveChangesAsync();

        var options = ServiceProvider.GetRequiredService<IOptions<AbpDistributedEntityEventOptions>>().Value;
        if (options.AutoEventSelectors.Contains(typeof(TEntity)) && options.EtoMappings.TryGetValue(typeof(TEntity), out var etoType))
        {
            var eto = ServiceProvider.GetRequiredService<IMapper>().Map(entity, typeof(TEntity), etoType);
            var handlerType = typeof(IDistributedEventHandler<>).MakeGenericType(etoType);
            foreach (var handler in ServiceProvider.GetServices(handlerType))
            {
                // Handlers get the bare mapped object, whereas ABP wraps it in EntityCreatedEto,
                // EntityUpdatedEto or EntityDeletedEto and publishes it through the event bus.
                await (Task)handlerType.GetMethod("HandleEventAsync").Invoke(handler, [eto]);
            }
        }
        return entity;
    }
}
