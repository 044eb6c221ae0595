/*
 * Setting repository that can also store a setting in memory under its id.
 */
using Volo.Abp.Domain.Repositories;

namespace Zalvotia.Ics.Electric.Alerts;

public interface IElectricAlertSettingRepository : IRepository<ElectricAlertSetting, Guid>
{
    Task SetCacheAsync(Guid id, ElectricAlertSetting entity);
}
