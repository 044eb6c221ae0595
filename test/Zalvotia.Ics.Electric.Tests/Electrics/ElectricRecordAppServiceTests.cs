using Volo.Abp.Domain.Entities;
using Zalvotia.Ics.Electric.Clients;
using Zalvotia.Ics.Electric.Electrics.Dtos;
using Zalvotia.Ics.Electric.Records;

namespace Zalvotia.Ics.Electric.Electrics;

public class ElectricRecordAppServiceTests : ElectricTestBase
{
    private readonly DateTime _day = new(2026, 5, 1);

    private async Task<ElectricClient> ArrangeAsync()
    {
        var a = await Resolve<IElectricClientRepository>().InsertAsync(new ElectricClient { Name = "Meter A", DeviceNo = "M-1" });
        var b = await Resolve<IElectricClientRepository>().InsertAsync(new ElectricClient { Name = "Meter B", DeviceNo = "M-2" });
        foreach (var (client, hours) in new[] { (a, -1), (a, 1), (a, 2), (a, 24), (b, 1) })
        {
            await Resolve<IElectricClientRecordRepository>().InsertAsync(new ElectricClientRecord { ClientId = client.Id, DeviceNo = client.DeviceNo, ClientTime = _day.AddHours(hours) });
        }
        return a;
    }

    [Fact]
    public async Task Records_of_a_client_in_the_range_are_sorted_paged_named_and_counted()
    {
        var a = await ArrangeAsync();

        var result = await Resolve<ElectricRecordAppService>().GetListAsync(new()
        {
            ClientId = a.Id, BeginDate = _day, EndDate = _day.AddDays(1), Sorting = "ClientTime desc", SkipCount = 1
        });

        Assert.Equal(2, result.TotalCount);
        var item = Assert.Single(result.Items);
        Assert.Equal((_day.AddHours(1), "Meter A"), (item.ClientTime, item.ClientName));
    }

    [Fact]
    public async Task Plain_client_records_are_unbounded_by_a_minimal_date_and_carry_no_name()
    {
        var a = await ArrangeAsync();

        var result = await Resolve<ElectricClientRecordAppService>().GetListAsync(new() { ClientId = a.Id, MaxResultCount = 3 });

        Assert.Equal(4, result.TotalCount);
        Assert.Equal(new[] { _day.AddHours(24), _day.AddHours(2), _day.AddHours(1) }, result.Items.Select(x => x.ClientTime));
        Assert.All(result.Items, x => Assert.Null(x.ClientName));
    }

    [Fact]
    public async Task An_unknown_client_is_not_found_and_a_record_reads_back_by_id()
    {
        var record = await Resolve<IElectricRecordRepository>().InsertAsync(new ElectricRecord { DeviceNo = "M-1", ClientTime = _day });

        await Assert.ThrowsAsync<EntityNotFoundException>(() => Resolve<ElectricRecordAppService>().GetListAsync(new() { ClientId = Guid.NewGuid() }));
        Assert.Equal("M-1", (await Resolve<ElectricRecordAppService>().GetAsync(record.Id)).DeviceNo);
    }

    [Fact]
    public async Task Current_data_of_unknown_devices_is_left_out_of_the_list()
    {
        await ArrangeAsync();
        foreach (var deviceNo in new[] { "M-1", "M-2", "X-9" })
        {
            await Resolve<IElectricCurrentDataRepository>().InsertAsync(new ElectricCurrentData { Id = "C-" + deviceNo, DeviceNo = deviceNo });
        }

        var list = await Resolve<ElectricCurrentDataAppService>().GetListAsync(new());
        var all = await Resolve<ElectricCurrentDataAppService>().GetAllListAsync();

        Assert.Equal(new[] { "Meter A", "Meter B" }, list.Items.Select(x => x.ClientName).Order());
        Assert.Equal(new[] { "Meter A", "Meter B", null }, all.OrderBy(x => x.Id).Select(x => x.ClientName));
        Assert.Equal("X-9", (await Resolve<ElectricCurrentDataAppService>().GetAsync("C-X-9")).DeviceNo);
    }
}
