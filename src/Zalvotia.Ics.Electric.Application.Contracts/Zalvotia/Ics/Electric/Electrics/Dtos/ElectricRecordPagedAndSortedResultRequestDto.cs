/*
 * Paging and sorting request for electric records, narrowed by client, device number and a date
 * range.
 */
using Volo.Abp.Application.Dtos;

namespace Zalvotia.Ics.Electric.Electrics.Dtos;

public class ElectricRecordPagedAndSortedResultRequestDto : PagedAndSortedResultRequestDto
{
    public Guid ClientId { get; set; }
    public string DeviceNo { get; set; }
    public DateTime BeginDate { get; set; }
    public DateTime EndDate { get; set; }
}
