using Volo.Abp.Domain.Repositories.EntityFrameworkCore;

namespace Zalvotia.Ics.Electric.Electrics;

public class ElectricCurrentDataRepository : EfCoreRepository<ElectricCurrentData, string>, IElectricCurrentDataRepository
{
    public ElectricCurrentDataRepository(IServiceProvider serviceProvider) : base(serviceProvider)
    {
    }

    public Task<List<ElectricCurrentData>> GetAllListAsync() => GetListAsync();
}
