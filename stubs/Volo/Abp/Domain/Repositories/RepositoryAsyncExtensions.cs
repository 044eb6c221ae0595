// Stand-in for ABP (Volo.Abp).
using System.Linq.Expressions;
using Microsoft.EntityFrameworkCore;
using Volo.Abp.Domain.Entities;

namespace Volo.Abp.Domain.Repositories;

public static class RepositoryAsyncExtensions
{
    public static async Task<bool> AnyAsync<TEntity, TKey>(this IRepository<TEntity, TKey> repository, Expression<Func<TEntity, bool>> predicate)
        where TEntity : Entity<TKey>
        => await (await repository.GetQueryableAsync()).AnyAsync(predicate);
}
