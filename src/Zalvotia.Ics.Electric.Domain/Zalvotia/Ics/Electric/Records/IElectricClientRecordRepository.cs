/*
 * Per-client record queries over a date window: one call returns a sorted page, and the other
 * counts the same filtered rows.
 */
using Volo.Abp.Domain.Repositories;

namespace Zalvotia.Ics.Electric.Records;

public interface IElectricClientRecordRepository : IRepository<ElectricClientRecord, Guid>
{
    Task<List<ElectricClientRecord>> GetListAsync(Guid clientId, DateTime beginDate, DateTime endDate, int skipCount, int maxResultCount, string sorting);
    Task<int> GetCountAsync(Guid clientId, DateTime beginDate, DateTime endDate);
}
