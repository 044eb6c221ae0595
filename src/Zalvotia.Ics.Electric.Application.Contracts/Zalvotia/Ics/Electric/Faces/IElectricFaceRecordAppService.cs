/*
 * Application service contract for face records, declaring no methods of its own.
 */
using Volo.Abp.Application.Services;

namespace Zalvotia.Ics.Electric.Faces;

public interface IElectricFaceRecordAppService : IApplicationService
{
}
