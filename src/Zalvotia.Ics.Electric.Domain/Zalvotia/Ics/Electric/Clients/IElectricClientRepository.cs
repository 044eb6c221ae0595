/*
 * Repository contract for clients, adding cached lookup and removal by id or device number, lookup
 * by face device number, and a query listing face ids.
 */
using Volo.Abp.Domain.Repositories;

namespace Zalvotia.Ics.Electric.Clients;

public interface IElectricClientRepository : IRepository<ElectricClient, Guid>
{
    Task<ElectricClient> GetCacheAsync(string deviceNo);
    Task<ElectricClient> GetCacheAsync(Guid id);
    Task RemoveCacheAsync(Guid id);
    Task RemoveCacheAsync(string deviceNo);
    Task<ElectricClient> GetByFaceDeviceNoAsync(string faceDeviceNo);
    Task<List<Guid>> GetAllFaceIdAsync();
}
