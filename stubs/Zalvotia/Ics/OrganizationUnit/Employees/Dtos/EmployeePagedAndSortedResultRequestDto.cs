// Stand-in for the maker's OrganizationUnit module.
using Volo.Abp.Application.Dtos;

namespace Zalvotia.Ics.OrganizationUnit.Employees.Dtos;

public class EmployeePagedAndSortedResultRequestDto : PagedAndSortedResultRequestDto
{
    public Guid? DepartmentId { get; set; }
    public Guid? TypeId { get; set; }
    public string QueryString { get; set; }
}
