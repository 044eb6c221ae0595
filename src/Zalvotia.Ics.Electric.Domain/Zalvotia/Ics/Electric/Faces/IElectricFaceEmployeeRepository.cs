/*
 * Face employee repository with only the generic operations, adding no queries.
 */
using Volo.Abp.Domain.Repositories;

namespace Zalvotia.Ics.Electric.Faces;

public interface IElectricFaceEmployeeRepository : IRepository<ElectricFaceEmployee, Guid>
{
}
