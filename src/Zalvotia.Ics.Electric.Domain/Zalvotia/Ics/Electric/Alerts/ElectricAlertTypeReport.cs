/*
 * One row of GetAlertTypeReportListAsync: an alert type and its record count.
 */
using Zalvotia.Ics.Electric.Enums;

namespace Zalvotia.Ics.Electric.Alerts;

public class ElectricAlertTypeReport
{
    public ElectricAlertType AlertType { get; set; }
    public int Count { get; set; }
}
