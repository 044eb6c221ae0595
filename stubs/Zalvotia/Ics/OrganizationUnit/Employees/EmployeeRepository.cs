// Stand-in for the maker's OrganizationUnit module.
using Volo.Abp.Domain.Repositories.EntityFrameworkCore;

namespace Zalvotia.Ics.OrganizationUnit.Employees;

public class EmployeeRepository(IServiceProvider serviceProvider) : EfCoreRepository<Employee, Guid>(serviceProvider), IEmployeeRepository;
