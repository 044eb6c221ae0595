/*
 * Reacts to every local change event for an ElectricAlertSetting by writing the changed entity
 * into the repository cache under its Id. Any exception from the cache write is caught and logged,
 * so a cache failure does not surface to the code that changed the setting.
 */
using Zalvotia.Ics.Electric.Alerts;
using Microsoft.Extensions.Logging;
using Volo.Abp.DependencyInjection;
using Volo.Abp.Domain.Entities.Events;
using Volo.Abp.EventBus;

namespace Zalvotia.Ics.Electric.LocalEventHandlers;

public class ElectricAlertSettingLocalEventHandler : ILocalEventHandler<EntityChangedEventData<ElectricAlertSetting>>,
    ITransientDependency
{
    private readonly ILogger<ElectricAlertSettingLocalEventHandler> _logger;
    private readonly IElectricAlertSettingRepository _electricAlertSettingRepository;

    public ElectricAlertSettingLocalEventHandler(ILogger<ElectricAlertSettingLocalEventHandler> logger, IElectricAlertSettingRepository electricAlertSettingRepository)
    {
        _logger = logger;
        _electricAlertSettingRepository = electricAlertSettingRepository;
    }

    public async Task HandleEventAsync(EntityChangedEventData<ElectricAlertSetting> eventData)
    {
        var entity = eventData.Entity;
        try
        {
            // The cache is overwritten with the entity from the event rather than cleared, so
            // later reads see the new values without a database load.
            await _electricAlertSettingRepository.SetCacheAsync(entity.Id, entity);
            _logger.LogInformation("ElectricAlertSettingLocalEventHandler 缓存保存成功");
        }
        catch (Exception e)
        {
            _logger.LogInformation($"ElectricAlertSettingLocalEventHandler 缓存失败：{e.Message}");
        }
    }
}
