/*
 * Alert setting entity keyed by Guid, with no properties besides Id.
 */
using Volo.Abp.Domain.Entities;

namespace Zalvotia.Ics.Electric.Alerts;

public class ElectricAlertSetting : Entity<Guid>
{
}
