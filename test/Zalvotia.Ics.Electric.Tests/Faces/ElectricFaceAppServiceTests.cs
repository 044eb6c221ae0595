/*
 * Tests the electric face services: choosing which employees are synced to the face terminals of
 * meters, storing and listing face recognition records, and the face module provider that reports
 * the electric module's terminals. Every meter added with a terminal through AddClientAsync shares
 * the single random _faceId, so the provider must reduce them to one id. Terminal sync requests
 * are read back in order from the XztecoDevCustAppService list.
 */
using Volo.Abp.Domain.Entities;
using Zalvotia.Ics.Electric.Clients;
using Zalvotia.Ics.Face.Records;
using Zalvotia.Ics.Face.Units;
using Zalvotia.Ics.Face.Xzteco.Devs;
using Zalvotia.Ics.Face.Xzteco.Enums;
using Zalvotia.Ics.OrganizationUnit.Departments;
using Zalvotia.Ics.OrganizationUnit.Employees;

namespace Zalvotia.Ics.Electric.Faces;

public class ElectricFaceAppServiceTests : ElectricTestBase
{
    /// <summary>
    /// Random per test instance; every meter with a terminal points to it.
    /// </summary>
    private readonly Guid _faceId = Guid.NewGuid();

    private ElectricFaceEmployeeAppService Service => Resolve<ElectricFaceEmployeeAppService>();

    /// <summary>
    /// A null faceDeviceNo gives a meter with no terminal and a null FaceId.
    /// </summary>
    private Task<ElectricClient> AddClientAsync(string deviceNo, string faceDeviceNo = "F-1")
        => Resolve<IElectricClientRepository>().InsertAsync(new() { Name = deviceNo, DeviceNo = deviceNo, FaceId = faceDeviceNo == null ? null : _faceId, FaceDeviceNo = faceDeviceNo });

    [Fact]
    public async Task The_face_list_splits_filters_and_syncs_employees_to_the_terminals()
    {
        await AddClientAsync("M-1");
        // M-2 has no terminal, so only F-1 receives sync requests.
        await AddClientAsync("M-2", null);
        var department = await Resolve<IDepartmentRepository>().InsertAsync(new() { Name = "Ops" });
        var type = await Resolve<IEmployeeTypeRepository>().InsertAsync(new() { Name = "Staff" });
        var ann = await Resolve<IEmployeeRepository>().InsertAsync(new() { Name = "Ann", DepartmentId = department.Id, TypeId = type.Id });
        // Bob has a department but no type; Cid and Dot have neither.
        var bob = await Resolve<IEmployeeRepository>().InsertAsync(new() { Name = "Bob", DepartmentId = department.Id });
        await Resolve<IEmployeeRepository>().InsertAsync(new() { Name = "Cid" });
        await Resolve<IEmployeeRepository>().InsertAsync(new() { Name = "Dot" });

        // Ann is chosen twice; the list total of 1 below shows the duplicate is not stored again.
        foreach (var employee in new[] { ann, ann, bob })
        {
            await Service.CreateAsync(new() { EmployeeId = employee.Id });
        }
        // Deleting an id that was never chosen must not throw.
        await Service.DeleteAsync(Guid.NewGuid());
        await Service.DeleteAsync(bob.Id);

        var on = (await Service.GetEmployeeListAsync(new() { DepartmentId = department.Id, QueryString = "A" })).Items.Single();
        // Unchosen are Bob, Cid and Dot; "o" matches Bob and Dot, so the total is 2 while
        // MaxResultCount 1 returns one item.
        var off = await Service.GetNotSelectEmployeeListAsync(new() { QueryString = "o", MaxResultCount = 1 });
        Assert.Equal(1, (await Service.GetListAsync(new())).TotalCount);
        // The returned employee carries its type and department names.
        Assert.Equal(("Ann", "Staff", "Ops"), (on.Name, on.TypeName, on.DepartmentName));
        Assert.Equal((2, 1), (off.TotalCount, off.Items.Count));
        var requests = Resolve<XztecoDevCustAppService>().Requests;
        // Four sync requests reach F-1; the last disables Bob, the removed employee, and the one
        // before it is an enable.
        Assert.Equal(4, requests.Count(x => x.DevSn == "F-1"));
        Assert.Equal((bob.Id.ToString(), XztecoDevCustEnum.Disabled), (requests[^1].AsyncId, requests[^1].Status));
        Assert.Equal(XztecoDevCustEnum.Enabled, requests[^2].Status);
        await AssertRefusedWithout("Electric.ElectricFaceEmployee", () => Service.GetEmployeeListAsync(new()), () => Service.GetNotSelectEmployeeListAsync(new()));
    }

    [Fact]
    public async Task Face_records_take_the_client_name_and_today_lists_the_face_devices()
    {
        var service = Resolve<ElectricFaceRecordAppService>();
        // Before any meter has a terminal, the today list is null rather than empty.
        Assert.Null(await service.GetTodayListAsync());
        await AddClientAsync("M-1");
        // The -1 hour record falls on the previous day, and the last one is on a client id that is
        // no terminal.
        foreach (var (clientId, hours) in new[] { (_faceId, 1), (_faceId, 2), (_faceId, -1), (Guid.NewGuid(), 1) })
        {
            await Resolve<IFaceRecordRepository>().InsertAsync(new() { ClientId = clientId, RecordTime = DateTime.Today.AddHours(hours) });
        }

        // The client name comes from the meter whose terminal is F-1, which is M-1.
        var created = await service.CreateAsync(new() { DeviceNo = "F-1", EmployeeCode = "E1", RecordTime = DateTime.Today });
        await service.CreateAsync(new() { DeviceNo = "F-1", EmployeeCode = "E2", RecordTime = DateTime.Today.AddDays(-1) });

        Assert.Equal("M-1", created.ClientName);
        // A device number that no meter has throws.
        await Assert.ThrowsAsync<EntityNotFoundException>(() => service.CreateAsync(new() { DeviceNo = "F-9" }));
        Assert.Equal(created.Id, (await service.GetListAsync(new() { DeviceNo = "F-1", EmployeeCode = "E1" })).Items.Single().Id);
        // The range holds only the record created today through the service; the E2 record from
        // yesterday falls outside it.
        Assert.Equal(created.Id, (await service.GetAllListAsync(DateTime.Today, DateTime.Today.AddDays(1))).Single().Id);
        // Only the +2 and +1 hour records on the terminal's id count, newest first; the record
        // created at midnight through the service is not among them.
        Assert.Equal(new[] { 2, 1 }, (await service.GetTodayListAsync()).Select(x => x.RecordTime.Hour));
        await AssertRefusedWithout("Electric.ElectricFaceRecord", service.GetTodayListAsync, () => service.GetAllListAsync(default, default));
    }

    [Fact]
    public async Task The_face_module_provider_gives_the_distinct_face_devices()
    {
        await AddClientAsync("M-1");
        await AddClientAsync("M-2");
        var provider = Resolve<IFaceModuleProvider>();

        var settings = await provider.GetSettingsAsync();

        // The module reports its code and fixed visibility settings, with only KQExportVisible
        // true.
        Assert.Equal(("Electric", false, false, true), (provider.ModuleCode, settings.HealthVisible, settings.TemperatureVisible, settings.KQExportVisible));
        Assert.Empty(await provider.GetClientGroupIdListAsync());
        // Two meters share one terminal, so the list holds a single id.
        Assert.Equal(_faceId, Assert.Single(await provider.GetClientListAsync()));
    }
}
