/*
 * Output type for an alert setting, holding only the Guid Id from EntityDto.
 */
using Volo.Abp.Application.Dtos;

namespace Zalvotia.Ics.Electric.Alerts.Dtos;

public class ElectricAlertSettingDto : EntityDto<Guid>
{
}
