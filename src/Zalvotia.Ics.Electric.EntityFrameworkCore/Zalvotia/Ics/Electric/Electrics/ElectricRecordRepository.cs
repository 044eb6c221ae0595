using Volo.Abp.Domain.Repositories.EntityFrameworkCore;

namespace Zalvotia.Ics.Electric.Electrics;

public class ElectricRecordRepository : EfCoreRepository<ElectricRecord, Guid>, IElectricRecordRepository
{
    public ElectricRecordRepository(IServiceProvider serviceProvider) : base(serviceProvider)
    {
    }
}
