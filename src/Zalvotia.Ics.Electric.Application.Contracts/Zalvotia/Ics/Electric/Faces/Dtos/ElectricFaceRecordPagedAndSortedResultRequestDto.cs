/*
 * Paging and sorting request that adds DeviceNo and EmployeeCode as extra filter values.
 */
using Volo.Abp.Application.Dtos;

namespace Zalvotia.Ics.Electric.Faces.Dtos;

public class ElectricFaceRecordPagedAndSortedResultRequestDto : PagedAndSortedResultRequestDto
{
    public string DeviceNo { get; set; }
    public string EmployeeCode { get; set; }
}
