/*
 * Paging and sorting request for alert records, adding a date range and optional nullable
 * alert-type and client filters.
 */
using Volo.Abp.Application.Dtos;
using Zalvotia.Ics.Electric.Enums;

namespace Zalvotia.Ics.Electric.Alerts.Dtos;

public class ElectricAlertRecordPagedAndSortedResultRequestDto : PagedAndSortedResultRequestDto
{
    public DateTime BeginDate { get; set; }
    public DateTime EndDate { get; set; }
    public ElectricAlertType? AlertType { get; set; }
    public Guid? ClientId { get; set; }
}
