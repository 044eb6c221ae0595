/*
 * Application service contract for clients, declaring no methods of its own.
 */
using Volo.Abp.Application.Services;

namespace Zalvotia.Ics.Electric.Clients;

public interface IElectricClientAppService : IApplicationService
{
}
