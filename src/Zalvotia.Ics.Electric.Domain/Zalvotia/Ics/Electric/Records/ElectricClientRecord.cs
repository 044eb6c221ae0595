/*
 * Entity holding a ClientId, a DeviceNo and a ClientTime, queried per client by time.
 */
using Volo.Abp.Domain.Entities;

namespace Zalvotia.Ics.Electric.Records;

public class ElectricClientRecord : Entity<Guid>
{
    public Guid ClientId { get; set; }
    public string DeviceNo { get; set; }
    public DateTime ClientTime { get; set; }
}
