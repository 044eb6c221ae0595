/*
 * Whenever a face employee record changes, the employee is pushed to each client that has a face
 * device number, with one device-customer record created per device through the device app
 * service. The status sent reflects whether the employee is deleted, so a deletion disables the
 * link instead of removing it. Records are sent one at a time in client order. An exception ends
 * the loop and is only logged, so devices after the failing one receive nothing for that event.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Zalvotia.Ics.Electric.Clients;
using Zalvotia.Ics.Electric.Faces;
using Zalvotia.Ics.Face.Xzteco.Devs;
using Zalvotia.Ics.Face.Xzteco.Devs.Dtos;
using Zalvotia.Ics.Face.Xzteco.Enums;
using Microsoft.Extensions.Logging;
using Volo.Abp.Data;
using Volo.Abp.DependencyInjection;
using Volo.Abp.Domain.Entities.Events;
using Volo.Abp.Domain.Repositories;
using Volo.Abp.EventBus;

namespace Zalvotia.Ics.Electric.LocalEventHandlers;

public class ElectricFaceEmployeeLocalEventHandler :  ILocalEventHandler<EntityChangedEventData<ElectricFaceEmployee>>,ITransientDependency
{
    private readonly ILogger<ElectricFaceEmployeeLocalEventHandler> _logger;
    private readonly IXztecoDevCustAppService _xztecoDevCustAppService;
    private readonly IElectricClientRepository _electricClientRepository;
    private readonly IDataFilter _dataFilter;
    
    public ElectricFaceEmployeeLocalEventHandler(ILogger<ElectricFaceEmployeeLocalEventHandler> logger,
        IDataFilter dataFilter,IXztecoDevCustAppService xztecoDevCustAppService,IElectricClientRepository electricClientRepository)
    {
        _logger = logger;
        _dataFilter = dataFilter;
        _xztecoDevCustAppService = xztecoDevCustAppService;
        _electricClientRepository = electricClientRepository;
    }
    public async Task HandleEventAsync(EntityChangedEventData<ElectricFaceEmployee> eventData)
    {
        _logger.LogInformation("[ElectricFaceEmployeeLocalEventHandler]");
        
        var entity = eventData.Entity;
        try
        {
            var list = await _electricClientRepository.GetListAsync();
            if (list != null && list.Count > 0)
            {
                // Clients whose device number is null or empty are skipped. For example, three
                // clients with one blank number give two create calls.
                var filterlist = list.Where(x => !string.IsNullOrEmpty(x.FaceDeviceNo)).ToList();
                if (filterlist != null && filterlist.Count > 0)
                {
                    foreach (var t in filterlist)
                    {
                        var dto = new CreateXztecoDevCustDto();
                        dto.DevSn = t.FaceDeviceNo;
                        dto.CustId = 0;
                        dto.AsyncId = entity.EmployeeId.ToString();
                        // Deleted employees are sent as Disabled and all others as Enabled.
                        dto.Status = entity.IsDeleted?XztecoDevCustEnum.Disabled:XztecoDevCustEnum.Enabled;
                        await _xztecoDevCustAppService.CreateAsync(dto);
                    }
                }
            }
        }
        catch (Exception es)
        {
            
            // The exception is not rethrown, so the code that raised the event never sees the
            // failure, and only the message is logged, without the stack trace.
            _logger.LogError("ElectricFaceEmployee同步失败："+es.Message);
        }
       
    }
    
    
}
