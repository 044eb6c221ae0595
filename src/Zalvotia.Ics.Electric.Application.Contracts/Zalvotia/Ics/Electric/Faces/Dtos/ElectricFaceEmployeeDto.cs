/*
 * Output type pairing its own Guid Id with a separate EmployeeId.
 */
using Volo.Abp.Application.Dtos;

namespace Zalvotia.Ics.Electric.Faces.Dtos;

public class ElectricFaceEmployeeDto : EntityDto<Guid>
{
    public Guid EmployeeId { get; set; }
}
