using Microsoft.Extensions.Caching.Memory;
using Microsoft.Extensions.DependencyInjection;
using Volo.Abp.Domain.Repositories.EntityFrameworkCore;

namespace Zalvotia.Ics.Electric.Alerts;

public class ElectricAlertSettingRepository : EfCoreRepository<ElectricAlertSetting, Guid>, IElectricAlertSettingRepository
{
    public ElectricAlertSettingRepository(IServiceProvider serviceProvider) : base(serviceProvider)
    {
    }

    public Task SetCacheAsync(Guid id, ElectricAlertSetting entity)
    {
        ServiceProvider.GetRequiredService<IMemoryCache>().Set($"ElectricAlertSetting:{id}", entity);
        return Task.CompletedTask;
    }
}
