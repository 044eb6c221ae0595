// Stand-in for the maker's Face module.
using Volo.Abp.Domain.Entities;

namespace Zalvotia.Ics.Face.Records;

public class FaceRecord : Entity<Guid>
{
    public Guid ClientId { get; set; }
    public DateTime RecordTime { get; set; }
    public string DeviceNo { get; set; }
    public string ClientName { get; set; }
    public string EmployeeCode { get; set; }
    public string EmployeeName { get; set; }
    public string FaceImageUrl { get; set; }
    public string SrcImageUrl { get; set; }
}
