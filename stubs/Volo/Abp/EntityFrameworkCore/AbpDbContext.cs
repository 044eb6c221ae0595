// Stand-in for ABP.
using System.Linq.Expressions;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Query;
using Volo.Abp.Data;
using Volo.Abp.Domain.Entities;
using Volo.Abp.Modularity;
using Volo.Abp.MultiTenancy;

namespace Volo.Abp.EntityFrameworkCore;

/// <summary>
/// Maps every non-abstract type directly derived from Entity&lt;&gt; in the modules' assemblies,
/// unlike ABP, where entities come from the context's DbSet properties and model configuration.
/// </summary>
public class AbpDbContext : DbContext
{
    private readonly IReadOnlyList<AbpModule> _modules;
    private readonly IDataFilter _dataFilter;
    private readonly ICurrentTenant _currentTenant;

    public AbpDbContext(DbContextOptions<AbpDbContext> options, IReadOnlyList<AbpModule> modules, IDataFilter dataFilter, ICurrentTenant currentTenant)
        : base(options)
    {
        _modules = modules;
        _dataFilter = dataFilter;
        _currentTenant = currentTenant;
    }

    protected override void OnModelCreating(ModelBuilder modelBuilder)
    {
        foreach (var type in _modules.Select(m => m.GetType().Assembly).Distinct().SelectMany(a => a.GetTypes())
            .Where(t => !t.IsAbstract && t.BaseType is { IsGenericType: true } b && b.GetGenericTypeDefinition() == typeof(Entity<>)))
        {
            var entity = modelBuilder.Entity(type);
            if (typeof(ISoftDelete).IsAssignableFrom(type))
            {
                entity.HasQueryFilter(nameof(ISoftDelete), Filter(type, e => !_dataFilter.IsEnabled<ISoftDelete>() || !EF.Property<bool>(e, nameof(ISoftDelete.IsDeleted))));
            }
            if (typeof(IMultiTenant).IsAssignableFrom(type))
            {
                entity.HasQueryFilter(nameof(IMultiTenant), Filter(type, e => !_dataFilter.IsEnabled<IMultiTenant>() || EF.Property<Guid?>(e, nameof(IMultiTenant.TenantId)) == _currentTenant.Id));
            }
        }
    }

    private static LambdaExpression Filter(Type type, Expression<Func<object, bool>> filter)
    {
        var parameter = Expression.Parameter(type, "e");
        return Expression.Lambda(ReplacingExpressionVisitor.Replace(filter.Parameters[0], parameter, filter.Body), parameter);
    }
}
