// Stand-in for the maker's OrganizationUnit module.
using Volo.Abp.Domain.Repositories.EntityFrameworkCore;

namespace Zalvotia.Ics.OrganizationUnit.Employees;

public class EmployeeTypeRepository : EfCoreRepository<EmployeeType, Guid>, IEmployeeTypeRepository
{
    public EmployeeTypeRepository(IServiceProvider serviceProvider) : base(serviceProvider)
    {
    }
}
