/*
 * Repository contract for alert records. Beyond the generic repository, it adds a close operation,
 * time-range queries for the record list and for type and level reports, and a cache of records
 * read and written by client id and alert type together.
 */
using Zalvotia.Ics.Electric.Enums;
using Volo.Abp.Domain.Repositories;

namespace Zalvotia.Ics.Electric.Alerts;

public interface IElectricAlertRecordRepository : IRepository<ElectricAlertRecord, Guid>
{
    Task<ElectricAlertRecord> CloseAsync(Guid id, bool isClose, Guid? closerId, string closerName, DateTime? closeTime, string closeContent);
    Task<List<ElectricAlertRecord>> GetAllListAsync(DateTime beginTime, DateTime endTime);
    Task<List<ElectricAlertTypeReport>> GetAlertTypeReportListAsync(DateTime beginTime, DateTime endTime);
    Task<List<ElectricAlertLevelReport>> GetAlertLevelReportListAsync(DateTime beginTime, DateTime endTime);
    /// <summary>
    /// GetCacheAsync and SetCacheAsync take the same pair of client id and alert type.
    /// </summary>
    Task<ElectricAlertRecord> GetCacheAsync(Guid clientId, ElectricAlertType alertType);
    Task SetCacheAsync(Guid clientId, ElectricAlertType alertType, ElectricAlertRecord entity);
}
