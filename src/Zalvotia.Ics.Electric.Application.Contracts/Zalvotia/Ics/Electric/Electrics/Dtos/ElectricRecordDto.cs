/*
 * Output for a record; it adds ClientName, which ElectricRecord itself does not hold.
 */
using Volo.Abp.Application.Dtos;

namespace Zalvotia.Ics.Electric.Electrics.Dtos;

public class ElectricRecordDto : EntityDto<Guid>
{
    public string DeviceNo { get; set; }
    public DateTime ClientTime { get; set; }
    public string ClientName { get; set; }
}
