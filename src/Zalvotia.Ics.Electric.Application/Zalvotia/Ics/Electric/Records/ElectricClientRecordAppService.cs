/*
 * Serves paged electric client records. The repository filters by ClientId and the
 * BeginDate–EndDate range and applies skip, page size and sorting. A separate count query uses the
 * same filters without paging, so TotalCount is the full number of matches and not the page size.
 */
using Zalvotia.Ics.Electric.Electrics;
using Zalvotia.Ics.Electric.Electrics.Dtos;
using Volo.Abp.Application.Dtos;

namespace Zalvotia.Ics.Electric.Records;

public partial class ElectricClientRecordAppService : ElectricAppService, IElectricRecordAppService
{
    private readonly IElectricClientRecordRepository RecordRepository;

    public ElectricClientRecordAppService(IElectricClientRecordRepository recordRepository)
    {
        RecordRepository = recordRepository;
    }

    public async Task<PagedResultDto<ElectricRecordDto>> GetListAsync(ElectricRecordPagedAndSortedResultRequestDto input)
    {
        var list = await RecordRepository.GetListAsync(input.ClientId, input.BeginDate, input.EndDate, input.SkipCount, input.MaxResultCount, input.Sorting);
        // The mapping ignores ClientName, so it stays at its default in the returned items.
        var dtos = ObjectMapper.Map<List<ElectricClientRecord>, List<ElectricRecordDto>>(list);
        var count = await RecordRepository.GetCountAsync(input.ClientId, input.BeginDate, input.EndDate);
        return new PagedResultDto<ElectricRecordDto>
        {
            TotalCount = count,
            Items = dtos,
        };
    }
}
