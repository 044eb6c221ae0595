// Stand-in for the maker's OrganizationUnit module.
using Volo.Abp.Domain.Entities;

namespace Zalvotia.Ics.OrganizationUnit.Employees;

public class EmployeeType : Entity<Guid>
{
    public string Name { get; set; }
}
