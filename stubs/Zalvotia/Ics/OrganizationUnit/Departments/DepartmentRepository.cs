// Stand-in for the maker's OrganizationUnit module.
using Volo.Abp.Domain.Repositories.EntityFrameworkCore;

namespace Zalvotia.Ics.OrganizationUnit.Departments;

public class DepartmentRepository : EfCoreRepository<Department, Guid>, IDepartmentRepository
{
    public DepartmentRepository(IServiceProvider serviceProvider) : base(serviceProvider)
    {
    }
}
