/*
 * Input for creating or updating a client, where FaceId may be null.
 */
namespace Zalvotia.Ics.Electric.Clients.Dtos;

public class CreateUpdateElectricClientDto
{
    public string Name { get; set; }
    public string DeviceNo { get; set; }
    public Guid? FaceId { get; set; }
    public string FaceDeviceNo { get; set; }
}
