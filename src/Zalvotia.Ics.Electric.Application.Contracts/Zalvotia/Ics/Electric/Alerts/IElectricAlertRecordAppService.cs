/*
 * Application service contract for alert records, declaring no methods of its own.
 */
using Volo.Abp.Application.Services;

namespace Zalvotia.Ics.Electric.Alerts;

public interface IElectricAlertRecordAppService : IApplicationService
{
}
