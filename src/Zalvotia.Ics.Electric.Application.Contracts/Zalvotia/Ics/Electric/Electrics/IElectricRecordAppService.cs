/*
 * Contract for listing records one page at a time, returning the page's items together with a
 * total count.
 */
using Volo.Abp.Application.Dtos;
using Zalvotia.Ics.Electric.Electrics.Dtos;
using Volo.Abp.Application.Services;

namespace Zalvotia.Ics.Electric.Electrics;

public interface IElectricRecordAppService : IApplicationService
{
    Task<PagedResultDto<ElectricRecordDto>> GetListAsync(ElectricRecordPagedAndSortedResultRequestDto input);
}
