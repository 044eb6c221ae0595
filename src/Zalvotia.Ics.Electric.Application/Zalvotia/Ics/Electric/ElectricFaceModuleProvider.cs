/*
 * Supplies the face module with this module's settings and the face devices in use.
 * GetClientListAsync loads every electric client and returns each distinct non-null FaceId. For
 * example, clients with FaceIds A, A, null and B yield [A, B].
 */
using Zalvotia.Ics.Electric.Clients;
using Zalvotia.Ics.Face.Units;
using Zalvotia.Ics.Face.Web.Units;
using Volo.Abp.DependencyInjection;

namespace Zalvotia.Ics.Electric;

public class ElectricFaceModuleProvider : IFaceModuleProvider, IScopedDependency
{
    public string ModuleCode { get; } = "Electric";
    /// <summary>
    /// Has no initializer, so it is always false.
    /// </summary>
    public bool ShowGroupList { get; }

    private readonly IElectricClientRepository _clientRepository;
    public ElectricFaceModuleProvider(IElectricClientRepository clientRepository)
    {
        _clientRepository = clientRepository;
    }
    public Task<FaceModuleOptionsSettings> GetSettingsAsync()
    {
        return Task.FromResult(new FaceModuleOptionsSettings()
        {
            HealthVisible = false,
            TemperatureVisible = false,
            KQExportVisible = true
        });
    }

    public async Task<List<Guid>> GetClientGroupIdListAsync()
    {
        // Always returns an empty list, so no client groups are reported.
        return new List<Guid>();
    }
    public async Task<List<Guid>> GetClientListAsync()
    {
        return (await _clientRepository.GetListAsync()).Where(l => l.FaceId.HasValue).GroupBy(l => l.FaceId).Select(l => l.Key.Value).ToList();
    }
}
