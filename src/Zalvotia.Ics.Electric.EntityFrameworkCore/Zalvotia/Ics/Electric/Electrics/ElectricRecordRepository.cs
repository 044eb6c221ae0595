/*
 * Record repository that uses only the base EF Core operations and adds no queries.
 */
using Volo.Abp.Domain.Repositories.EntityFrameworkCore;

namespace Zalvotia.Ics.Electric.Electrics;

public class ElectricRecordRepository(IServiceProvider serviceProvider) : EfCoreRepository<ElectricRecord, Guid>(serviceProvider), IElectricRecordRepository;
