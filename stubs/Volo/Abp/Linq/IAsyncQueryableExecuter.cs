// Stand-in for ABP (Volo.Abp).
namespace Volo.Abp.Linq;

public interface IAsyncQueryableExecuter
{
    Task<List<T>> ToListAsync<T>(IQueryable<T> queryable);
}
