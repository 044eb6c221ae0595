// Stand-in for the maker's OrganizationUnit module.
using Volo.Abp.Domain.Repositories;

namespace Zalvotia.Ics.OrganizationUnit.Employees;

public interface IEmployeeRepository : IRepository<Employee, Guid>
{
}
