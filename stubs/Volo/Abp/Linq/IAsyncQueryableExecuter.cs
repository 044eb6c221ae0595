// Stand-in for ABP.
namespace Volo.Abp.Linq;

public interface IAsyncQueryableExecuter
{
    Task<List<T>> ToListAsync<T>(IQueryable<T> queryable);
}
