/*
 * Tracks which employees are enrolled for electric face access, keyed by employee id, on top of
 * ABP's CRUD application service. Create works as an upsert and delete removes by employee id
 * instead of record id. The two employee listing methods read every enrolled record, filter the
 * employee table by department, type and search text, and keep either the enrolled or the
 * not-enrolled employees. They then count, page and map the results, filling in type and
 * department names from full lookup lists.
 */
using Zalvotia.Ics.OrganizationUnit.Employees;
using Zalvotia.Ics.OrganizationUnit.Employees.Dtos;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Dynamic.Core;
using System.Linq.Expressions;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Authorization;
using Zalvotia.Ics.Electric.Faces.Dtos;
using Zalvotia.Ics.OrganizationUnit.Departments;
using Volo.Abp.Application.Dtos;
using Volo.Abp.Application.Services;
using Volo.Abp.Domain.Repositories;

namespace Zalvotia.Ics.Electric.Faces
{
    public class ElectricFaceEmployeeAppService : CrudAppService<ElectricFaceEmployee, ElectricFaceEmployeeDto, Guid, PagedAndSortedResultRequestDto, CreateUpdateElectricFaceEmployeeDto, CreateUpdateElectricFaceEmployeeDto>, IElectricFaceEmployeeAppService
    {
        /// <summary>
        /// Get and list use the same policy name, so both need the same permission.
        /// </summary>
        protected override string GetPolicyName { get; set; } = "Electric.ElectricFaceEmployee";
        protected override string GetListPolicyName { get; set; } = "Electric.ElectricFaceEmployee";



        private readonly IElectricFaceEmployeeRepository _repository;
        private readonly IEmployeeRepository _employeeRepository;
        private readonly IEmployeeTypeRepository _employeeTypeRepository;
        private readonly IDepartmentRepository _departmentRepository;

        public ElectricFaceEmployeeAppService(
            IElectricFaceEmployeeRepository repository, 
            IEmployeeRepository employeeRepository, 
            IEmployeeTypeRepository employeeTypeRepository, 
            IDepartmentRepository departmentRepository) : base(repository)
        {
            _repository = repository;
            _employeeRepository = employeeRepository;
            _employeeTypeRepository = employeeTypeRepository;
            _departmentRepository = departmentRepository;
        }

        /// <summary>
        /// The filters are combined with AND. A null or empty-Guid department or type skips that
        /// filter, and a null or empty query string skips the text match on name, phone or id card.
        /// </summary>
        protected virtual async Task<IQueryable<Employee>> CreateEmployeeFilteredQueryAsync(EmployeePagedAndSortedResultRequestDto input)
        {
            var employees = await _employeeRepository.GetQueryableAsync();
            return employees.WhereIf(
                    input.DepartmentId != null && input.DepartmentId != Guid.Empty,
                    x => x.DepartmentId == input.DepartmentId
                    ).WhereIf(
                    input.TypeId != null && input.TypeId != Guid.Empty,
                    x => x.TypeId == input.TypeId
                    ).WhereIf(
                    !input.QueryString.IsNullOrEmpty(),
                    x => x.Name.Contains(input.QueryString) || x.Phone.Contains(input.QueryString) || x.IdCard.Contains(input.QueryString));
        }

        /// <summary>
        /// For example, SkipCount 20 with MaxResultCount 10 returns the 21st through 30th employees
        /// of the filtered query.
        /// </summary>
        protected virtual IQueryable<Employee> ApplyEmployeePaging(IQueryable<Employee> query, EmployeePagedAndSortedResultRequestDto input)
        {
            return query.Skip(input.SkipCount).Take(input.MaxResultCount);
        }

        /// <summary>
        /// Sorting is a dynamic LINQ string such as "Id desc", parsed by System.Linq.Dynamic.Core.
        /// An empty value falls back to ascending Id.
        /// </summary>
        protected virtual IQueryable<ElectricFaceEmployee> ApplyEmployeeSorting(IQueryable<ElectricFaceEmployee> query, PagedAndSortedResultRequestDto input)
        {
            if (input.Sorting.IsNullOrEmpty())
            {
                return query.OrderBy(x => x.Id);
            }

            return query.OrderBy(input.Sorting);
        }
        /// <summary>
        /// Employee types and departments are each loaded once and resolved in memory for each DTO.
        /// An empty Guid or an id with no match leaves that name unset.
        /// </summary>
        protected virtual async Task<List<EmployeeDto>> MapToGetListOutputDtosAsync(List<Employee> entities)
        {
            var employeeTypeList = await _employeeTypeRepository.GetListAsync();
            var departmentList = await _departmentRepository.GetListAsync();

            var dtos = entities
            .Select(entity => ObjectMapper.Map<Employee, EmployeeDto>(entity)).ToList();
            foreach (var dto in dtos)
            {
                if (dto.TypeId != Guid.Empty)
                {
                    var type = employeeTypeList.FirstOrDefault(x => x.Id == dto.TypeId);
                    if (type != null)
                    {
                        dto.TypeName = type.Name;
                    }
                }
                if (dto.DepartmentId != Guid.Empty)
                {
                    var department = departmentList.FirstOrDefault(x => x.Id == dto.DepartmentId);
                    if (department != null)
                    {
                        dto.DepartmentName = department.Name;
                    }
                }

            }
            return dtos;
        }
        /// <summary>
        /// Upsert keyed by EmployeeId: an existing record for the employee is updated under its own
        /// Id, otherwise a new record is created. Repeated creates for one employee therefore reuse
        /// a single record.
        /// </summary>
        public override async Task<ElectricFaceEmployeeDto> CreateAsync(CreateUpdateElectricFaceEmployeeDto input)
        {
            var entity = await _repository.FindAsync(x => x.EmployeeId == input.EmployeeId);
            if (entity == null)
            {
                return await base.CreateAsync(input);
            }
            return await base.UpdateAsync(entity.Id, input);
        }

        /// <summary>
        /// The argument is an employee id, not the record Id. If no record matches, the call
        /// returns without error.
        /// </summary>
        public override async Task DeleteAsync(Guid employeeId)
        {
            var data = await _repository.FindAsync(x => x.EmployeeId == employeeId);
            if(data != null)
            {
                await _repository.DeleteAsync(data);
            }

        }

        public virtual async Task<PagedResultDto<EmployeeDto>> GetEmployeeListAsync(EmployeePagedAndSortedResultRequestDto input)
        {
            await CheckGetListPolicyAsync();
            // All enrolled records are loaded to build the id array, which the Contains filter
            // below turns into a set test against employee Id.
            var list = await _repository.GetListAsync();
            var employeeIds = list.Select(item => item.EmployeeId).ToArray();
            var query = await CreateEmployeeFilteredQueryAsync(input);
            query = query.Where(x => employeeIds.Contains(x.Id));
            // The count is taken after filtering but before paging, so the total reflects every
            // match and not just the current page.
            var total = query.Count();
            query = ApplyEmployeePaging(query, input);
            
            // The employee query runs here; name lookup then happens in memory.
            var entities = query.ToList();
            var dtos = await MapToGetListOutputDtosAsync(entities);
            return new PagedResultDto<EmployeeDto>(
                total,
                dtos
            );
        }
        public virtual async Task<PagedResultDto<EmployeeDto>> GetNotSelectEmployeeListAsync(EmployeePagedAndSortedResultRequestDto input)
        {
            await CheckGetListPolicyAsync();
            var list = await _repository.GetListAsync();
            var employeeIds = list.Select(item => item.EmployeeId).ToArray();
            var query = await CreateEmployeeFilteredQueryAsync(input);
            // This is the inverse of the enrolled list and keeps only employees with no face
            // record.
            query = query.Where(x => !employeeIds.Contains(x.Id));
            // As in the enrolled list, the total is counted before Skip and Take are applied.
            var total = query.Count();
            query = ApplyEmployeePaging(query, input);

            var entities = query.ToList();
            var dtos = await MapToGetListOutputDtosAsync(entities);
            return new PagedResultDto<EmployeeDto>(
                total,
                dtos
            );
        }
    }
}
