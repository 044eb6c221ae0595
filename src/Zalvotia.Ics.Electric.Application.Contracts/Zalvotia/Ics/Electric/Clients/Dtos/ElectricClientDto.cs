/*
 * Output for a client keyed by Guid, with its device number and optional face link details.
 */
using Volo.Abp.Application.Dtos;

namespace Zalvotia.Ics.Electric.Clients.Dtos;

public class ElectricClientDto : EntityDto<Guid>
{
    public string Name { get; set; }
    public string DeviceNo { get; set; }
    public Guid? FaceId { get; set; }
    public string FaceName { get; set; }
    public string FaceDeviceNo { get; set; }
}
