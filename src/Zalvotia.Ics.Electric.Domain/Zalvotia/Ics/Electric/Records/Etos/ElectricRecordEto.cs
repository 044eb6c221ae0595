/*
 * Payload type carrying a record's Id, its optional TenantId, DeviceNo and ClientTime.
 */
namespace Zalvotia.Ics.Electric.Records.Etos;

public class ElectricRecordEto
{
    public Guid Id { get; set; }
    public Guid? TenantId { get; set; }
    public string DeviceNo { get; set; }
    public DateTime ClientTime { get; set; }
}
