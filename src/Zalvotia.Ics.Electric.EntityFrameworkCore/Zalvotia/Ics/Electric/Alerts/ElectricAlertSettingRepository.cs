/*
 * EF Core setting repository that can also put a setting into IMemoryCache under
 * ElectricAlertSetting:{id}, replacing any earlier entry for that id. SetCacheAsync writes nothing
 * to the database.
 */
using Microsoft.Extensions.Caching.Memory;
using Microsoft.Extensions.DependencyInjection;
using Volo.Abp.Domain.Repositories.EntityFrameworkCore;

namespace Zalvotia.Ics.Electric.Alerts;

public class ElectricAlertSettingRepository(IServiceProvider serviceProvider) : EfCoreRepository<ElectricAlertSetting, Guid>(serviceProvider), IElectricAlertSettingRepository
{
    public Task SetCacheAsync(Guid id, ElectricAlertSetting entity)
    {
        ServiceProvider.GetRequiredService<IMemoryCache>().Set($"ElectricAlertSetting:{id}", entity);
        return Task.CompletedTask;
    }
}
