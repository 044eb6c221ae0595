/*
 * Entity keyed by a string rather than a Guid, holding a device number.
 */
using Volo.Abp.Domain.Entities;

namespace Zalvotia.Ics.Electric.Electrics;

public class ElectricCurrentData : Entity<string>
{
    public string DeviceNo { get; set; }
}
