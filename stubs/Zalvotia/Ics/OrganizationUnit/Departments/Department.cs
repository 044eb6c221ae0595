// Stand-in for the maker's OrganizationUnit module.
using Volo.Abp.Domain.Entities;

namespace Zalvotia.Ics.OrganizationUnit.Departments;

public class Department : Entity<Guid>
{
    public string Name { get; set; }
}
