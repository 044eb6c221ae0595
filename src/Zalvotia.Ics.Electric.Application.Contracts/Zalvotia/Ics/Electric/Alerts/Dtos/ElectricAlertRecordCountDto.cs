/*
 * Carries three integer alert record counts named Today, Month and All.
 */
namespace Zalvotia.Ics.Electric.Alerts.Dtos;

public class ElectricAlertRecordCountDto
{
    public int Today { get; set; }
    public int Month { get; set; }
    public int All { get; set; }
}
