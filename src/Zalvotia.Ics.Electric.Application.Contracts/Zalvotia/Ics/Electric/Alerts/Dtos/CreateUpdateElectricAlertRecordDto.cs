/*
 * Input for creating or updating an alert record: its client, type, level and start time.
 */
using Zalvotia.Ics.Electric.Enums;

namespace Zalvotia.Ics.Electric.Alerts.Dtos;

public class CreateUpdateElectricAlertRecordDto
{
    public Guid ClientId { get; set; }
    public ElectricAlertType AlertType { get; set; }
    public int AlertLevel { get; set; }
    public DateTime BeginTime { get; set; }
}
