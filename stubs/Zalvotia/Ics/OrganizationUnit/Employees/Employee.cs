// Stand-in for the maker's OrganizationUnit module.
using Volo.Abp.Domain.Entities;

namespace Zalvotia.Ics.OrganizationUnit.Employees;

public class Employee : Entity<Guid>
{
    public string Name { get; set; }
    public string Phone { get; set; }
    public string IdCard { get; set; }
    public Guid DepartmentId { get; set; }
    public Guid TypeId { get; set; }
}
