/*
 * EF Core repository for face records that adds a time-range query, returning records newest
 * first.
 */
using Microsoft.EntityFrameworkCore;
using Volo.Abp.Domain.Repositories.EntityFrameworkCore;

namespace Zalvotia.Ics.Electric.Faces;

public class ElectricFaceRecordRepository(IServiceProvider serviceProvider) : EfCoreRepository<ElectricFaceRecord, Guid>(serviceProvider), IElectricFaceRecordRepository
{
    /// <summary>
    /// The range includes beginTime but excludes endTime, so querying from one midnight to the next
    /// covers exactly one day.
    /// </summary>
    public Task<List<ElectricFaceRecord>> GetAllListAsync(DateTime beginTime, DateTime endTime)
        => DbSet.Where(x => x.RecordTime >= beginTime && x.RecordTime < endTime).OrderByDescending(x => x.RecordTime).ToListAsync();
}
