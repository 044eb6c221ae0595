/*
 * Client record queries whose page and count go through one shared filter, so with the same
 * arguments both cover the same rows.
 */
using System.Linq.Dynamic.Core;
using Microsoft.EntityFrameworkCore;
using Volo.Abp.Domain.Repositories.EntityFrameworkCore;

namespace Zalvotia.Ics.Electric.Records;

public class ElectricClientRecordRepository(IServiceProvider serviceProvider) : EfCoreRepository<ElectricClientRecord, Guid>(serviceProvider), IElectricClientRecordRepository
{
    public Task<List<ElectricClientRecord>> GetListAsync(Guid clientId, DateTime beginDate, DateTime endDate, int skipCount, int maxResultCount, string sorting)
    {
        var query = CreateFilteredQuery(clientId, beginDate, endDate);
        // Empty sorting puts the newest ClientTime first; otherwise the text, such as "ClientTime
        // asc", is parsed by System.Linq.Dynamic.Core.
        query = sorting.IsNullOrEmpty() ? query.OrderByDescending(x => x.ClientTime) : query.OrderBy(sorting);
        return query.Skip(skipCount).Take(maxResultCount).ToListAsync();
    }

    public Task<int> GetCountAsync(Guid clientId, DateTime beginDate, DateTime endDate)
        => CreateFilteredQuery(clientId, beginDate, endDate).CountAsync();

    /// <summary>
    /// A bound equal to DateTime.MinValue is skipped. Otherwise begin is inclusive and end
    /// exclusive, so 08:00 to 09:00 keeps a record at 08:00 but not one at 09:00.
    /// </summary>
    private IQueryable<ElectricClientRecord> CreateFilteredQuery(Guid clientId, DateTime beginDate, DateTime endDate)
        => DbSet.Where(x => x.ClientId == clientId)
            .WhereIf(beginDate > DateTime.MinValue, x => x.ClientTime >= beginDate)
            .WhereIf(endDate > DateTime.MinValue, x => x.ClientTime < endDate);
}
