/*
 * Application service contract for current data, declaring no methods of its own.
 */
using Volo.Abp.Application.Services;

namespace Zalvotia.Ics.Electric.Electrics;

public interface IElectricCurrentDataAppService : IApplicationService
{
}
