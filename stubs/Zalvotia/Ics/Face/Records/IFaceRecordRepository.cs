// Stand-in for the maker's Face module.
using Volo.Abp.Domain.Repositories;

namespace Zalvotia.Ics.Face.Records;

public interface IFaceRecordRepository : IRepository<FaceRecord, Guid>
{
}
