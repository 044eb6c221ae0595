/*
 * Tests the electric record, client record and current-data services against five readings. Meter
 * A has four, taken an hour before, one and two hours after, and a day after a fixed midnight, and
 * meter B has one. The expected results show how each service applies the date range, paging,
 * sorting, the client lookup and the client name.
 */
using Volo.Abp.Domain.Entities;
using Zalvotia.Ics.Electric.Clients;
using Zalvotia.Ics.Electric.Records;

namespace Zalvotia.Ics.Electric.Electrics;

public class ElectricRecordAppServiceTests : ElectricTestBase
{
    private readonly DateTime _day = new(2026, 5, 1);

    /// <summary>
    /// Returns meter A's id; meter B's record checks that the client filter leaves it out.
    /// </summary>
    private async Task<Guid> ArrangeAsync()
    {
        var a = await Resolve<IElectricClientRepository>().InsertAsync(new() { Name = "Meter A", DeviceNo = "M-1" });
        var b = await Resolve<IElectricClientRepository>().InsertAsync(new() { Name = "Meter B", DeviceNo = "M-2" });
        foreach (var (client, hours) in new[] { (a, -1), (a, 1), (a, 2), (a, 24), (b, 1) })
        {
            await Resolve<IElectricClientRecordRepository>().InsertAsync(new() { ClientId = client.Id, DeviceNo = client.DeviceNo, ClientTime = _day.AddHours(hours) });
        }
        return a.Id;
    }

    [Fact]
    public async Task Records_of_a_client_in_the_range_are_sorted_paged_named_and_counted()
    {
        var service = Resolve<ElectricRecordAppService>();
        // The range keeps +1h and +2h: -1h lies before BeginDate and +24h equals EndDate, so the
        // end is exclusive; newest first and skipping one leaves the +1h record, with a total of
        // 2.
        var result = await service.GetListAsync(new()
        {
            ClientId = await ArrangeAsync(), BeginDate = _day, EndDate = _day.AddDays(1), Sorting = "ClientTime desc", SkipCount = 1
        });

        var item = Assert.Single(result.Items);
        Assert.Equal((2, _day.AddHours(1), "Meter A"), (result.TotalCount, item.ClientTime, item.ClientName));
        // An unknown client id throws rather than returning an empty page.
        await Assert.ThrowsAsync<EntityNotFoundException>(() => service.GetListAsync(new() { ClientId = Guid.NewGuid() }));
    }

    [Fact]
    public async Task Plain_client_records_are_unbounded_by_a_minimal_date_and_carry_no_name()
    {
        // With no dates given, all four of meter A's records count, so an unset begin date bounds
        // nothing.
        var result = await Resolve<ElectricClientRecordAppService>().GetListAsync(new() { ClientId = await ArrangeAsync(), MaxResultCount = 3 });

        Assert.Equal(4, result.TotalCount);
        // Newest first by default and cut to three: +24h, +2h, +1h, with the -1h record dropped by
        // the page size.
        Assert.Equal(new[] { 24.0, 2, 1 }, result.Items.Select(x => (x.ClientTime - _day).TotalHours));
        // This service leaves ClientName unset.
        Assert.All(result.Items, x => Assert.Null(x.ClientName));
    }

    [Fact]
    public async Task Current_data_of_unknown_devices_is_left_out_of_the_list()
    {
        await ArrangeAsync();
        // X-9 matches no meter.
        foreach (var deviceNo in new[] { "M-1", "M-2", "X-9" })
        {
            await Resolve<IElectricCurrentDataRepository>().InsertAsync(new() { Id = "C-" + deviceNo, DeviceNo = deviceNo });
        }
        var service = Resolve<ElectricCurrentDataAppService>();

        // The paged list leaves out the unknown device's row.
        Assert.Equal(new[] { "Meter A", "Meter B" }, (await service.GetListAsync(new())).Items.Select(x => x.ClientName).Order());
        // The full list keeps that row with a null name; ordering by id puts it last.
        Assert.Equal(new[] { "Meter A", "Meter B", null }, (await service.GetAllListAsync()).OrderBy(x => x.Id).Select(x => x.ClientName));
        // Fetching by id still works for a device without a meter.
        Assert.Equal("X-9", (await service.GetAsync("C-X-9")).DeviceNo);
    }
}
