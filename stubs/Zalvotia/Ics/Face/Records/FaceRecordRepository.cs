// Stand-in for the maker's Face module.
using Volo.Abp.Domain.Repositories.EntityFrameworkCore;

namespace Zalvotia.Ics.Face.Records;

public class FaceRecordRepository(IServiceProvider serviceProvider) : EfCoreRepository<FaceRecord, Guid>(serviceProvider), IFaceRecordRepository;
