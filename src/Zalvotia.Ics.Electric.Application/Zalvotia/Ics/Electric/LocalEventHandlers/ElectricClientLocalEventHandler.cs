/*
 * Runs on each local change event for an ElectricClient. First it rejects the change if another
 * client, in any tenant, already uses the same DeviceNo. Then it binds the client's FaceId to this
 * client under the "Electric" module code, and finally it clears both cache entries for the
 * client. The order matters: a duplicate DeviceNo throws before any binding or cache work happens.
 */
using Zalvotia.Ics.Electric.Clients;
using Zalvotia.Ics.Electric.Localization;
using Zalvotia.Ics.Face.Clients;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging;
using Volo.Abp;
using Volo.Abp.Data;
using Volo.Abp.DependencyInjection;
using Volo.Abp.Domain.Entities.Events;
using Volo.Abp.Domain.Repositories;
using Volo.Abp.EventBus;
using Volo.Abp.MultiTenancy;

namespace Zalvotia.Ics.Electric.LocalEventHandlers;

public class ElectricClientLocalEventHandler : ILocalEventHandler<EntityChangedEventData<ElectricClient>>, ITransientDependency
{
    private readonly ILogger<ElectricClientLocalEventHandler> _logger;
    private readonly IDataFilter DataFilter;
    private readonly IElectricClientRepository _electricClientRepository;
    private readonly IFaceClientAppService _faceClientAppService;
    private readonly IStringLocalizerFactory _stringLocalizerFactory;

    public ElectricClientLocalEventHandler(ILogger<ElectricClientLocalEventHandler> logger,
        IDataFilter dataFilter,
        IElectricClientRepository electricClientRepository,
        IFaceClientAppService faceClientAppService,
        IStringLocalizerFactory stringLocalizerFactory)
    {
        _logger = logger;
        DataFilter = dataFilter;
        _electricClientRepository = electricClientRepository;
        _faceClientAppService = faceClientAppService;
        _stringLocalizerFactory = stringLocalizerFactory;
    }

    public async Task HandleEventAsync(EntityChangedEventData<ElectricClient> eventData)
    {
        var L = _stringLocalizerFactory.Create<ElectricResource>();

        var entity = eventData.Entity;
        // The tenant filter is switched off so the uniqueness check spans all tenants. For
        // example, client X with DeviceNo D1 is rejected if client Y in another tenant already has
        // D1.
        using (DataFilter.Disable<IMultiTenant>())
        {
            // Excluding the entity's own Id lets an update that keeps the same DeviceNo pass.
            if (await _electricClientRepository.AnyAsync(x => x.Id != entity.Id && x.DeviceNo == entity.DeviceNo))
            {
                // A UserFriendlyException logged at Warning level, with the duplicate DeviceNo as
                // the argument of the localized message.
                throw new UserFriendlyException(message: L["DeviceNoAlreadyExists", entity.DeviceNo], code: null, details: null, innerException: null, logLevel: LogLevel.Warning);
            }
        }

        await _faceClientAppService.BindAsync(entity.FaceId, "Electric", entity.Id);

        // The client is cached under both its Id and its DeviceNo, so both keys are removed and
        // lookups by either key reload the changed client.
        await _electricClientRepository.RemoveCacheAsync(entity.Id);
        await _electricClientRepository.RemoveCacheAsync(entity.DeviceNo);
    }
}
