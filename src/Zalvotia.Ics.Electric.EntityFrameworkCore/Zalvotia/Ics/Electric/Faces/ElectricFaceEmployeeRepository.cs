using Volo.Abp.Domain.Repositories.EntityFrameworkCore;

namespace Zalvotia.Ics.Electric.Faces;

public class ElectricFaceEmployeeRepository : EfCoreRepository<ElectricFaceEmployee, Guid>, IElectricFaceEmployeeRepository
{
    public ElectricFaceEmployeeRepository(IServiceProvider serviceProvider) : base(serviceProvider)
    {
    }
}
