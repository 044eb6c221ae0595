// Stand-in for ABP (Volo.Abp).
using Microsoft.EntityFrameworkCore;
using Volo.Abp.Data;
using Volo.Abp.Domain.Entities;
using Volo.Abp.Modularity;
using Volo.Abp.MultiTenancy;

namespace Volo.Abp.EntityFrameworkCore;

public class AbpDbContext : DbContext
{
    private readonly IReadOnlyList<AbpModule> _modules;
    private readonly IDataFilter _dataFilter;
    private readonly ICurrentTenant _currentTenant;

    protected bool IsSoftDeleteFilterEnabled => _dataFilter.IsEnabled<ISoftDelete>();
    protected bool IsMultiTenantFilterEnabled => _dataFilter.IsEnabled<IMultiTenant>();
    protected Guid? CurrentTenantId => _currentTenant.Id;

    public AbpDbContext(DbContextOptions<AbpDbContext> options, IReadOnlyList<AbpModule> modules, IDataFilter dataFilter, ICurrentTenant currentTenant)
        : base(options)
    {
        _modules = modules;
        _dataFilter = dataFilter;
        _currentTenant = currentTenant;
    }

    protected override void OnModelCreating(ModelBuilder modelBuilder)
    {
        var entityTypes = _modules.Select(m => m.GetType().Assembly).Append(GetType().Assembly).Distinct().SelectMany(a => a.GetTypes())
            .Where(t => !t.IsAbstract && t.BaseType is { IsGenericType: true } b && b.GetGenericTypeDefinition() == typeof(Entity<>));
        foreach (var entityType in entityTypes)
        {
            typeof(AbpDbContext).GetMethod(nameof(ConfigureFilters), System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)!
                .MakeGenericMethod(entityType).Invoke(this, [modelBuilder]);
        }
    }

    private void ConfigureFilters<TEntity>(ModelBuilder modelBuilder) where TEntity : class
    {
        var entity = modelBuilder.Entity<TEntity>();
        if (typeof(ISoftDelete).IsAssignableFrom(typeof(TEntity)))
        {
            entity.HasQueryFilter(nameof(ISoftDelete), e => !IsSoftDeleteFilterEnabled || !EF.Property<bool>(e, nameof(ISoftDelete.IsDeleted)));
        }
        if (typeof(IMultiTenant).IsAssignableFrom(typeof(TEntity)))
        {
            entity.HasQueryFilter(nameof(IMultiTenant), e => !IsMultiTenantFilterEnabled || EF.Property<Guid?>(e, nameof(IMultiTenant.TenantId)) == CurrentTenantId);
        }
    }
}
