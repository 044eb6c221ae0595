/*
 * Client entity keyed by Guid, filtered by tenant through IMultiTenant, with a device number and
 * an optional face id and face device number.
 */
using Volo.Abp.MultiTenancy;
using Volo.Abp.Domain.Entities;

namespace Zalvotia.Ics.Electric.Clients;

public class ElectricClient : Entity<Guid>, IMultiTenant
{
    public Guid? TenantId { get; set; }
    public string Name { get; set; }
    public string DeviceNo { get; set; }
    public Guid? FaceId { get; set; }
    public string FaceDeviceNo { get; set; }
}
