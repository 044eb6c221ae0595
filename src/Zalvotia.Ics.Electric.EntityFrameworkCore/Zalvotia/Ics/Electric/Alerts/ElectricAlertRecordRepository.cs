/*
 * EF Core repository for alert records, with a close operation, time-window queries and an
 * in-memory slot per client and alert type. The list and both reports filter through Between. The
 * list puts the latest BeginTime first, and each report gives one row for each type or level
 * present. GetCacheAsync finds only what SetCacheAsync stored for the same client and type, and
 * nothing in this class expires or removes that entry.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Caching.Memory;
using Microsoft.Extensions.DependencyInjection;
using Zalvotia.Ics.Electric.Enums;
using Volo.Abp.Domain.Repositories.EntityFrameworkCore;

namespace Zalvotia.Ics.Electric.Alerts;

public class ElectricAlertRecordRepository(IServiceProvider serviceProvider) : EfCoreRepository<ElectricAlertRecord, Guid>(serviceProvider), IElectricAlertRecordRepository
{
    private IMemoryCache Cache => ServiceProvider.GetRequiredService<IMemoryCache>();

    /// <summary>
    /// Loads the record by id, which throws when it is absent, then overwrites all five close
    /// fields with the arguments, nulls included, and saves the whole entity.
    /// </summary>
    public async Task<ElectricAlertRecord> CloseAsync(Guid id, bool isClose, Guid? closerId, string closerName, DateTime? closeTime, string closeContent)
    {
        var entity = await GetAsync(id);
        entity.IsClosed = isClose;
        entity.CloserId = closerId;
        entity.CloserName = closerName;
        entity.CloseTime = closeTime;
        entity.CloseContent = closeContent;
        return await UpdateAsync(entity);
    }

    public Task<List<ElectricAlertRecord>> GetAllListAsync(DateTime beginTime, DateTime endTime)
        => Between(beginTime, endTime).OrderByDescending(x => x.BeginTime).ToListAsync();

    public Task<List<ElectricAlertTypeReport>> GetAlertTypeReportListAsync(DateTime beginTime, DateTime endTime)
        => Between(beginTime, endTime).GroupBy(x => x.AlertType)
            .Select(g => new ElectricAlertTypeReport { AlertType = g.Key, Count = g.Count() }).ToListAsync();

    public Task<List<ElectricAlertLevelReport>> GetAlertLevelReportListAsync(DateTime beginTime, DateTime endTime)
        => Between(beginTime, endTime).GroupBy(x => x.AlertLevel)
            .Select(g => new ElectricAlertLevelReport { AlertLevel = g.Key, Count = g.Count() }).ToListAsync();

    public Task<ElectricAlertRecord> GetCacheAsync(Guid clientId, ElectricAlertType alertType)
        => Task.FromResult(Cache.Get<ElectricAlertRecord>($"ElectricAlertRecord:{clientId}:{alertType}"));

    public Task SetCacheAsync(Guid clientId, ElectricAlertType alertType, ElectricAlertRecord entity)
    {
        Cache.Set($"ElectricAlertRecord:{clientId}:{alertType}", entity);
        return Task.CompletedTask;
    }

    /// <summary>
    /// The window is half-open: with begin 08:00 and end 09:00, a record starting at 08:00 is kept
    /// but one starting at 09:00 is not.
    /// </summary>
    private IQueryable<ElectricAlertRecord> Between(DateTime beginTime, DateTime endTime)
        => DbSet.Where(x => x.BeginTime >= beginTime && x.BeginTime < endTime);
}
