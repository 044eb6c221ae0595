/*
 * EF Core repository for face employees with no members of its own.
 */
using Volo.Abp.Domain.Repositories.EntityFrameworkCore;

namespace Zalvotia.Ics.Electric.Faces;

public class ElectricFaceEmployeeRepository(IServiceProvider serviceProvider) : EfCoreRepository<ElectricFaceEmployee, Guid>(serviceProvider), IElectricFaceEmployeeRepository;
