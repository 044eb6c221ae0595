/*
 * Tenant-scoped face recognition record storing device, client name, employee code and name,
 * record time, and two image URLs.
 */
using Volo.Abp.MultiTenancy;
using Volo.Abp.Domain.Entities;

namespace Zalvotia.Ics.Electric.Faces;

public class ElectricFaceRecord : Entity<Guid>, IMultiTenant
{
    public Guid? TenantId { get; set; }
    public string DeviceNo { get; set; }
    public string ClientName { get; set; }
    public string EmployeeCode { get; set; }
    public string EmployeeName { get; set; }
    public DateTime RecordTime { get; set; }
    public string FaceImageUrl { get; set; }
    public string SrcImageUrl { get; set; }
}
