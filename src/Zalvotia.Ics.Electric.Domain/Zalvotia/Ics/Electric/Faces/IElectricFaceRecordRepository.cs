/*
 * Face record repository that adds a query for the records between two times.
 */
using Volo.Abp.Domain.Repositories;

namespace Zalvotia.Ics.Electric.Faces;

public interface IElectricFaceRecordRepository : IRepository<ElectricFaceRecord, Guid>
{
    Task<List<ElectricFaceRecord>> GetAllListAsync(DateTime beginTime, DateTime endTime);
}
