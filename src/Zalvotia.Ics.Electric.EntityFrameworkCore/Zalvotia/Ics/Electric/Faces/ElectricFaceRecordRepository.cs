using Microsoft.EntityFrameworkCore;
using Volo.Abp.Domain.Repositories.EntityFrameworkCore;

namespace Zalvotia.Ics.Electric.Faces;

public class ElectricFaceRecordRepository : EfCoreRepository<ElectricFaceRecord, Guid>, IElectricFaceRecordRepository
{
    public ElectricFaceRecordRepository(IServiceProvider serviceProvider) : base(serviceProvider)
    {
    }

    public Task<List<ElectricFaceRecord>> GetAllListAsync(DateTime beginTime, DateTime endTime)
        => DbSet.Where(x => x.RecordTime >= beginTime && x.RecordTime < endTime).OrderByDescending(x => x.RecordTime).ToListAsync();
}
