// Stand-in for the maker's Face module.
using Volo.Abp.Application.Dtos;

namespace Zalvotia.Ics.Face.Clients;

public class FaceClientDto : EntityDto<Guid>
{
    public string Name { get; set; }
    public string DeviceNo { get; set; }
}
