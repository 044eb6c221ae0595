/*
 * Record repository with only the generic operations, adding no queries.
 */
using Volo.Abp.Domain.Repositories;

namespace Zalvotia.Ics.Electric.Electrics;

public interface IElectricRecordRepository : IRepository<ElectricRecord, Guid>
{
}
