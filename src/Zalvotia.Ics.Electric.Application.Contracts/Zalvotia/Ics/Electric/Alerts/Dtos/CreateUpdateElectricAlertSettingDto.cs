/*
 * Input type for creating or updating an alert setting; it declares no properties.
 */
namespace Zalvotia.Ics.Electric.Alerts.Dtos;

public class CreateUpdateElectricAlertSettingDto
{
}
