/*
 * One row of GetAlertLevelReportListAsync: an alert level and its record count.
 */
namespace Zalvotia.Ics.Electric.Alerts;

public class ElectricAlertLevelReport
{
    public int AlertLevel { get; set; }
    public int Count { get; set; }
}
