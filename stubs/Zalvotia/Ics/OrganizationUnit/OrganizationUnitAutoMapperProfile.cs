// Stand-in for the maker's OrganizationUnit module.
using AutoMapper;
using Zalvotia.Ics.OrganizationUnit.Employees;
using Zalvotia.Ics.OrganizationUnit.Employees.Dtos;

namespace Zalvotia.Ics.OrganizationUnit;

public class OrganizationUnitAutoMapperProfile : Profile
{
    public OrganizationUnitAutoMapperProfile()
    {
        CreateMap<Employee, EmployeeDto>();
    }
}
