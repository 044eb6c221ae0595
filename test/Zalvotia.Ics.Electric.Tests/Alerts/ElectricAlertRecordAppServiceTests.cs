/*
 * Checks the electric alert service, its per-client alert cache, the alert-setting cache and the
 * message badge against one seeded set of alerts, together with the permission each call requires.
 * ArrangeAsync stores one meter and six alerts dated today, at the start of the month, a year back
 * and in 1999. Two of them are closed and one is on a client id that matches no meter, so each
 * date window and each open or closed filter selects a different subset. Tests read their results
 * first and revoke permissions afterwards, because a revocation stays in force for the rest of the
 * test.
 */
using Microsoft.Extensions.Caching.Memory;
using Zalvotia.Ics.Electric.Clients;
using Zalvotia.Ics.Electric.MessageNumber;
using static Zalvotia.Ics.Electric.Enums.ElectricAlertType;

namespace Zalvotia.Ics.Electric.Alerts;

public class ElectricAlertRecordAppServiceTests : ElectricTestBase
{
    /// <summary>
    /// Initialised once with the class, so the seeded dates and the expected counts all use the
    /// same day.
    /// </summary>
    private static readonly DateTime Today = DateTime.Today;
    /// <summary>
    /// Alerts 1, 2 and 6 are dated today; on the first of a month the month-start alert is dated
    /// today as well, giving 4 instead of 3.
    /// </summary>
    private readonly int _todayCount = Today.Day == 1 ? 4 : 3;

    /// <summary>
    /// Returns the meter's id and the id of the last alert stored, which is the closed Overcurrent
    /// alert of today on that meter.
    /// </summary>
    private async Task<(Guid A, Guid Closed)> ArrangeAsync()
    {
        var a = await Resolve<IElectricClientRepository>().InsertAsync(new() { Name = "Meter A", DeviceNo = "M-1" });
        // Each tuple is client, type, level, begin time and closed; only the first four are open,
        // which gives the badge count of 4 below.
        var alerts = new[]
        {
            (a.Id, Leakage, 1, Today, false), (Guid.NewGuid(), Overcurrent, 2, Today, false), (a.Id, Overvoltage, 3, Today.AddDays(1 - Today.Day), false),
            (a.Id, Leakage, 1, Today.AddYears(-1), false), (a.Id, Leakage, 1, new DateTime(1999, 1, 1), true), (a.Id, Overcurrent, 2, Today, true)
        };
        var last = default(ElectricAlertRecord);
        foreach (var (clientId, type, level, time, closed) in alerts)
        {
            last = await Resolve<IElectricAlertRecordRepository>().InsertAsync(new() { ClientId = clientId, AlertType = type, AlertLevel = level, BeginTime = time, IsClosed = closed });
        }
        return (a.Id, last.Id);
    }

    [Fact]
    public async Task The_list_filters_names_and_hides_recent_alerts_without_ViewAlert()
    {
        var (a, closed) = await ArrangeAsync();

        // Of today's two Overcurrent alerts only the closed one is on meter A, so the client
        // filter must leave a single item, named after the meter.
        var item = (await Resolve<ElectricAlertRecordAppService>().GetListAsync(new() { BeginDate = Today, EndDate = Today.AddDays(1), AlertType = Overcurrent, ClientId = a })).Items.Single();
        // Revoked only after the first query, which therefore ran with full rights.
        Revoke("Electric.ElectricAlertRecord.ViewAlert");

        Assert.Equal((closed, "Meter A"), (item.Id, item.ClientName));
        // Without ViewAlert even the alert exactly one year old is hidden, so only the 1999 alert
        // remains in an unfiltered list.
        Assert.Equal(1999, (await Resolve<ElectricAlertRecordAppService>().GetListAsync(new())).Items.Single().BeginTime.Year);
    }

    [Fact]
    public async Task Closing_today_lists_reports_and_counts_check_their_policies()
    {
        var (_, closed) = await ArrangeAsync();
        var service = Resolve<ElectricAlertRecordAppService>();

        var result = await service.CloseAsync(closed, true, Guid.NewGuid(), "Ann", Today, "Fixed");

        Assert.Equal(("Ann", "Fixed"), (result.CloserName, (await service.GetAsync(closed)).CloseContent));
        // The today list and the full list both return today's alerts, the closed one included.
        Assert.Equal(_todayCount, (await service.GetTodayListAsync()).Count);
        Assert.Equal(_todayCount, (await service.GetAllListAsync()).Count);
        // Overcurrent is on alerts 2 and 6, both dated today.
        Assert.Equal(2, (await service.GetAlertTypeReportListAsync()).Single(x => x.AlertType == Overcurrent).Count);
        // Level 1 is on three alerts, but only the one dated today is counted; the year-old and
        // 1999 ones fall outside the report.
        Assert.Equal(1, (await service.GetAlertLevelReportListAsync()).Single(x => x.AlertLevel == 1).Count);
        var count = await service.GetCountAsync();
        // Month is 4: today's three plus the month-start alert; the year-old and 1999 alerts only
        // add to the totals of 6.
        Assert.Equal((_todayCount, 4, 6, 6), (count.Today, count.Month, count.All, await service.GetAlertCountAsync()));
        Revoke("Electric.ElectricAlertRecord.ViewAlert");
        Assert.Empty(await service.GetTodayListAsync());
        Assert.Empty(await service.GetAllListAsync());
        // With the parent permission revoked, every call must throw, closing included.
        await AssertRefusedWithout("Electric.ElectricAlertRecord", () => service.CloseAsync(closed, false, null, null, null, null), service.GetTodayListAsync,
            service.GetAllListAsync, service.GetAlertTypeReportListAsync, service.GetAlertLevelReportListAsync, service.GetCountAsync, service.GetAlertCountAsync);
    }

    [Fact]
    public async Task The_cached_alert_comes_back_for_its_client_and_type_only()
    {
        var service = Resolve<ElectricAlertRecordAppService>();
        var client = Guid.NewGuid();

        await service.SetCacheAsync(client, Leakage, new() { AlertLevel = 2 });

        Assert.Equal(2, (await service.GetCacheAsync(client, Leakage)).AlertLevel);
        // The cache key combines client and alert type, so the same client under another type
        // finds nothing.
        Assert.Null(await service.GetCacheAsync(client, Overcurrent));
        await AssertRefusedWithout("Electric.ElectricAlertRecord", () => service.SetCacheAsync(client, Overcurrent, new()), () => service.GetCacheAsync(client, Leakage));
    }

    [Fact]
    public async Task A_saved_alert_setting_is_cached_under_its_id()
    {
        var setting = await Resolve<IElectricAlertSettingRepository>().InsertAsync(new ElectricAlertSetting());

        // Inserting through the repository alone must fill the memory cache, and with the same
        // instance that was saved.
        Assert.Same(setting, Resolve<IMemoryCache>().Get($"ElectricAlertSetting:{setting.Id}"));
    }

    [Fact]
    public async Task The_badge_counts_open_alerts_and_needs_the_alert_permission()
    {
        await ArrangeAsync();

        var info = await Resolve<ElectricMessageNumberAppServiceContributor>().GetInfoAsync();
        Revoke("Electric.ElectricAlertRecord");

        // 4 is the number of open alerts, the one on the unknown client included; the two closed
        // alerts are not counted.
        Assert.Equal(("Electric", "Electric", 4), (info.Key, info.Name, info.Count));
        // Without the permission the contributor gives null rather than throwing, unlike the
        // service calls above.
        Assert.Null(await Resolve<ElectricMessageNumberAppServiceContributor>().GetInfoAsync());
    }
}
