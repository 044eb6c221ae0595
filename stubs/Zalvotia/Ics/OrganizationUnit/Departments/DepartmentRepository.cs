// Stand-in for the maker's OrganizationUnit module.
using Volo.Abp.Domain.Repositories.EntityFrameworkCore;

namespace Zalvotia.Ics.OrganizationUnit.Departments;

public class DepartmentRepository(IServiceProvider serviceProvider) : EfCoreRepository<Department, Guid>(serviceProvider), IDepartmentRepository;
