/*
 * String-keyed repository whose GetAllListAsync loads every row, unfiltered and unpaged, through
 * the base GetListAsync.
 */
using Volo.Abp.Domain.Repositories.EntityFrameworkCore;

namespace Zalvotia.Ics.Electric.Electrics;

public class ElectricCurrentDataRepository(IServiceProvider serviceProvider) : EfCoreRepository<ElectricCurrentData, string>(serviceProvider), IElectricCurrentDataRepository
{
    public Task<List<ElectricCurrentData>> GetAllListAsync() => GetListAsync();
}
