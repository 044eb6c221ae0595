/*
 * Soft-deletable employee link, and ABP's filter hides deleted rows from queries by default.
 */
using Volo.Abp.Domain.Entities;

namespace Zalvotia.Ics.Electric.Faces;

public class ElectricFaceEmployee : Entity<Guid>, ISoftDelete
{
    public Guid EmployeeId { get; set; }
    public bool IsDeleted { get; set; }
}
