/*
 * Input for a record: a device number and a ClientTime.
 */
namespace Zalvotia.Ics.Electric.Electrics.Dtos;

public class CreateUpdateElectricRecordDto
{
    public string DeviceNo { get; set; }
    public DateTime ClientTime { get; set; }
}
