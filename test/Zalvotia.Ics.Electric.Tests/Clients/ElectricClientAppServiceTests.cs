/*
 * Tests the electric client service: creating, listing, updating and deleting clients, binding a
 * client to its face device, refusing a device number already in use, and dropping cached clients
 * when one changes. The test class registers itself as the distributed handler for client events,
 * so each event published during a test lands in _etos. Service and Repository resolve in a new
 * scope on each access, so no two calls share scoped services.
 */
using Microsoft.Extensions.DependencyInjection;
using Volo.Abp;
using Volo.Abp.Domain.Repositories;
using Volo.Abp.EventBus.Distributed;
using Zalvotia.Ics.Electric.Clients.Dtos;
using Zalvotia.Ics.Electric.Clients.Etos;
using Zalvotia.Ics.Face.Clients;

namespace Zalvotia.Ics.Electric.Clients;

public class ElectricClientAppServiceTests : ElectricTestBase, IDistributedEventHandler<ElectricClientEto>
{
    /// <summary>
    /// xUnit builds a new test class instance for each test, so this list starts empty every time.
    /// </summary>
    private readonly List<ElectricClientEto> _etos = new();
    private ElectricClientAppService Service => Resolve<ElectricClientAppService>();
    private IElectricClientRepository Repository => Resolve<IElectricClientRepository>();

    /// <summary>
    /// Registered after the application's own services, so this instance receives the client events
    /// published in this provider.
    /// </summary>
    protected override void AfterAddApplication(IServiceCollection services)
        => services.AddSingleton<IDistributedEventHandler<ElectricClientEto>>(this);

    async Task IDistributedEventHandler<ElectricClientEto>.HandleEventAsync(ElectricClientEto eventData) => _etos.Add(eventData);

    private Task<ElectricClientDto> CreateAsync(string deviceNo, Guid? faceId = null)
        => Service.CreateAsync(new() { Name = "Meter " + deviceNo, DeviceNo = deviceNo, FaceId = faceId });

    [Fact]
    public async Task Clients_are_stored_listed_with_their_face_device_and_bound_to_it()
    {
        var face = await Resolve<IRepository<FaceClient, Guid>>().InsertAsync(new() { Name = "Gate", DeviceNo = "F-1" });
        // Passing the face id makes create bind that face device to the new client.
        var a = await CreateAsync("M-1", face.Id);
        await CreateAsync("M-2");

        // Sorted by device number descending with one item per page, the only item is M-2 while
        // the total still counts both clients.
        var list = await Service.GetListAsync(new() { Sorting = "DeviceNo desc", MaxResultCount = 1 });
        var listed = (await Service.GetAllListAsync()).Single(x => x.Id == a.Id);
        var bound = await Resolve<IRepository<FaceClient, Guid>>().GetAsync(face.Id);
        await Service.DeleteAsync(a.Id);

        Assert.Equal((2, "M-2"), (list.TotalCount, list.Items.Single().DeviceNo));
        Assert.Equal(("Gate", "F-1"), (listed.FaceName, listed.FaceDeviceNo));
        // Binding writes the module code and the new client's id onto the face device record.
        Assert.Equal(("Electric", a.Id), (bound.ModuleCode, bound.ModuleClientId));
        Assert.Single(await Service.GetAllListAsync());
        // Two creates and one delete give three events.
        Assert.Equal(3, _etos.Count);
        await AssertRefusedWithout("Electric.ElectricClient.Create", () => CreateAsync("M-3"));
    }

    [Fact]
    public async Task A_device_number_held_by_another_client_in_any_tenant_is_refused_and_nothing_saved()
    {
        // Stored under another tenant, so the service's own list does not show it, yet its device
        // number still blocks reuse.
        await Repository.InsertAsync(new() { TenantId = Guid.NewGuid(), DeviceNo = "M-9" });
        var b = await CreateAsync("M-2");

        var created = await Assert.ThrowsAsync<UserFriendlyException>(() => CreateAsync("M-9"));
        // The update carries no name; had it been saved, the name asserted below would no longer
        // be Meter M-2.
        var updated = await Assert.ThrowsAsync<UserFriendlyException>(() => Service.UpdateAsync(b.Id, new() { DeviceNo = "M-9" }));

        Assert.Equal("The device number M-9 already exists.", created.Message);
        Assert.Equal(created.Message, updated.Message);
        // One client only: the other tenant's client is not listed and the refused create saved
        // nothing.
        Assert.Equal("Meter M-2", Assert.Single(await Service.GetAllListAsync()).Name);
    }

    [Fact]
    public async Task A_renamed_client_is_dropped_from_the_cache()
    {
        var a = await CreateAsync("M-1");
        // Both lookups run first so that a cached copy exists under the device number and under
        // the id.
        await Repository.GetCacheAsync("M-1");
        await Repository.GetCacheAsync(a.Id);

        await Service.UpdateAsync(a.Id, new() { Name = "Renamed", DeviceNo = "M-1" });

        // The update must evict both entries, or the old name would come back.
        Assert.Equal("Renamed", (await Repository.GetCacheAsync("M-1")).Name);
        Assert.Equal("Renamed", (await Repository.GetCacheAsync(a.Id)).Name);
    }
}
