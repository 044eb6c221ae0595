using Microsoft.Extensions.DependencyInjection;
using Volo.Abp;
using Volo.Abp.Authorization;
using Volo.Abp.Domain.Repositories;
using Volo.Abp.EventBus.Distributed;
using Zalvotia.Ics.Electric.Clients.Dtos;
using Zalvotia.Ics.Electric.Clients.Etos;
using Zalvotia.Ics.Face.Clients;

namespace Zalvotia.Ics.Electric.Clients;

public class ElectricClientAppServiceTests : ElectricTestBase, IDistributedEventHandler<ElectricClientEto>
{
    private readonly List<ElectricClientEto> _etos = new();
    private ElectricClientAppService Service => Resolve<ElectricClientAppService>();

    protected override void AfterAddApplication(IServiceCollection services)
        => services.AddSingleton<IDistributedEventHandler<ElectricClientEto>>(this);

    public Task HandleEventAsync(ElectricClientEto eventData)
    {
        _etos.Add(eventData);
        return Task.CompletedTask;
    }

    private Task<ElectricClientDto> CreateAsync(string name, string deviceNo, Guid? faceId = null)
        => Service.CreateAsync(new CreateUpdateElectricClientDto { Name = name, DeviceNo = deviceNo, FaceId = faceId });

    [Fact]
    public async Task Clients_are_stored_listed_with_their_face_device_and_bound_to_it()
    {
        var face = await Resolve<IRepository<FaceClient, Guid>>().InsertAsync(new FaceClient { Name = "Gate", DeviceNo = "F-1" });
        var a = await CreateAsync("Meter A", "M-1", face.Id);
        await CreateAsync("Meter B", "M-2");

        var list = await Service.GetListAsync(new() { Sorting = "DeviceNo desc", MaxResultCount = 1 });
        var all = await Service.GetAllListAsync();

        Assert.Equal(2, list.TotalCount);
        Assert.Equal("M-2", Assert.Single(list.Items).DeviceNo);
        var listed = all.Single(x => x.Id == a.Id);
        Assert.Equal(("Gate", "F-1"), (listed.FaceName, listed.FaceDeviceNo));
        var bound = await Resolve<IRepository<FaceClient, Guid>>().GetAsync(face.Id);
        Assert.Equal(("Electric", a.Id), (bound.ModuleCode, bound.ModuleClientId));

        await Service.DeleteAsync(a.Id);
        Assert.Single(await Service.GetAllListAsync());
        Assert.Equal(3, _etos.Count);
    }

    [Fact]
    public async Task A_device_number_held_by_another_client_in_any_tenant_is_refused_and_nothing_saved()
    {
        await Resolve<IElectricClientRepository>().InsertAsync(new ElectricClient { TenantId = Guid.NewGuid(), Name = "Other", DeviceNo = "M-9" });
        var b = await CreateAsync("Meter B", "M-2");

        var created = await Assert.ThrowsAsync<UserFriendlyException>(() => CreateAsync("Meter C", "M-9"));
        var updated = await Assert.ThrowsAsync<UserFriendlyException>(() => Service
            .UpdateAsync(b.Id, new CreateUpdateElectricClientDto { Name = "Renamed", DeviceNo = "M-9" }));

        Assert.Equal("The device number M-9 already exists.", created.Message);
        Assert.Equal(created.Message, updated.Message);
        var stored = Assert.Single(await Service.GetAllListAsync());
        Assert.Equal(("Meter B", "M-2"), (stored.Name, stored.DeviceNo));
    }

    [Fact]
    public async Task A_renamed_client_is_dropped_from_the_cache()
    {
        var a = await CreateAsync("Meter A", "M-1");
        await Resolve<IElectricClientRepository>().GetCacheAsync("M-1");
        await Resolve<IElectricClientRepository>().GetCacheAsync(a.Id);

        await Service.UpdateAsync(a.Id, new CreateUpdateElectricClientDto { Name = "Renamed", DeviceNo = "M-1" });

        Assert.Equal("Renamed", (await Resolve<IElectricClientRepository>().GetCacheAsync("M-1")).Name);
        Assert.Equal("Renamed", (await Resolve<IElectricClientRepository>().GetCacheAsync(a.Id)).Name);
        Assert.Equal("Renamed", _etos.Last().Name);
    }

    [Fact]
    public async Task Creating_without_the_create_permission_is_refused()
    {
        Revoke("Electric.ElectricClient.Create");

        await Assert.ThrowsAsync<AbpAuthorizationException>(() => CreateAsync("Meter A", "M-1"));
    }
}
