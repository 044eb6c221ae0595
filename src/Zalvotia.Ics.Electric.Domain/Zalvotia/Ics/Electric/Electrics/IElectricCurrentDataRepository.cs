/*
 * String-keyed repository whose GetAllListAsync returns every row, unfiltered.
 */
using Volo.Abp.Domain.Repositories;

namespace Zalvotia.Ics.Electric.Electrics;

public interface IElectricCurrentDataRepository : IRepository<ElectricCurrentData, string>
{
    Task<List<ElectricCurrentData>> GetAllListAsync();
}
