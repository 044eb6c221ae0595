/*
 * EF Core client repository that caches client lookups in IMemoryCache by device number and by id,
 * finds a client by face device number, and lists distinct face ids. The id key and the device
 * number key are separate entries, so removing one leaves the other copy stale.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Caching.Memory;
using Microsoft.Extensions.DependencyInjection;
using Volo.Abp.Domain.Entities;
using Volo.Abp.Domain.Repositories.EntityFrameworkCore;

namespace Zalvotia.Ics.Electric.Clients;

public class ElectricClientRepository(IServiceProvider serviceProvider) : EfCoreRepository<ElectricClient, Guid>(serviceProvider), IElectricClientRepository
{
    private IMemoryCache Cache => ServiceProvider.GetRequiredService<IMemoryCache>();

    /// <summary>
    /// On a miss, this loads the client untracked and caches the result even when it is null, so an
    /// unknown device number keeps returning null until its entry is removed.
    /// </summary>
    public Task<ElectricClient> GetCacheAsync(string deviceNo)
        => Cache.GetOrCreateAsync($"ElectricClient:DeviceNo:{deviceNo}", _ => DbSet.AsNoTracking().FirstOrDefaultAsync(x => x.DeviceNo == deviceNo));

    public Task<ElectricClient> GetCacheAsync(Guid id)
        => Cache.GetOrCreateAsync($"ElectricClient:Id:{id}", _ => DbSet.AsNoTracking().FirstOrDefaultAsync(x => x.Id == id));

    public Task RemoveCacheAsync(Guid id)
    {
        Cache.Remove($"ElectricClient:Id:{id}");
        return Task.CompletedTask;
    }

    public Task RemoveCacheAsync(string deviceNo)
    {
        Cache.Remove($"ElectricClient:DeviceNo:{deviceNo}");
        return Task.CompletedTask;
    }

    public async Task<ElectricClient> GetByFaceDeviceNoAsync(string faceDeviceNo)
        => await DbSet.FirstOrDefaultAsync(x => x.FaceDeviceNo == faceDeviceNo) ?? throw new EntityNotFoundException(typeof(ElectricClient), faceDeviceNo);

    public async Task<List<Guid>> GetAllFaceIdAsync()
    {
        var faceIds = await DbSet.Where(x => x.FaceId.HasValue).Select(x => x.FaceId.Value).Distinct().ToListAsync();
        // When no client has a face id, this returns null, not an empty list.
        return faceIds.Count > 0 ? faceIds : null;
    }
}
