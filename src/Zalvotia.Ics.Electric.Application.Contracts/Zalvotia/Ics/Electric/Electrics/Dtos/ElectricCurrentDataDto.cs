/*
 * Current-data output keyed by a string Id, carrying device number and client name.
 */
using Volo.Abp.Application.Dtos;

namespace Zalvotia.Ics.Electric.Electrics.Dtos;

public class ElectricCurrentDataDto : EntityDto<string>
{
    public string DeviceNo { get; set; }
    public string ClientName { get; set; }
}
