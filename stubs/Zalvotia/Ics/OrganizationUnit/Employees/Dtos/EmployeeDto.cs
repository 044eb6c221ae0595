// Stand-in for the maker's OrganizationUnit module.
using Volo.Abp.Application.Dtos;

namespace Zalvotia.Ics.OrganizationUnit.Employees.Dtos;

public class EmployeeDto : EntityDto<Guid>
{
    public string Name { get; set; }
    public string Phone { get; set; }
    public string IdCard { get; set; }
    public Guid DepartmentId { get; set; }
    public string DepartmentName { get; set; }
    public Guid TypeId { get; set; }
    public string TypeName { get; set; }
}
