// Stand-in for the maker's Face module.
using Zalvotia.Ics.Face.Web.Units;

namespace Zalvotia.Ics.Face.Units;

public interface IFaceModuleProvider
{
    string ModuleCode { get; }
    bool ShowGroupList { get; }
    Task<FaceModuleOptionsSettings> GetSettingsAsync();
    Task<List<Guid>> GetClientGroupIdListAsync();
    Task<List<Guid>> GetClientListAsync();
}
