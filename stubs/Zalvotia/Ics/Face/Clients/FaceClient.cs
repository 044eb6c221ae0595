// Stand-in for the maker's Face module.
using Volo.Abp.Domain.Entities;

namespace Zalvotia.Ics.Face.Clients;

public class FaceClient : Entity<Guid>
{
    public string Name { get; set; }
    public string DeviceNo { get; set; }
    public string ModuleCode { get; set; }
    public Guid? ModuleClientId { get; set; }
}
