/*
 * Guid-keyed entity holding a device number and a ClientTime.
 */
using Volo.Abp.Domain.Entities;

namespace Zalvotia.Ics.Electric.Electrics;

public class ElectricRecord : Entity<Guid>
{
    public string DeviceNo { get; set; }
    public DateTime ClientTime { get; set; }
}
