// Stand-in for the maker's Face module.
namespace Zalvotia.Ics.Face.Web.Units;

public class FaceModuleOptionsSettings
{
    public bool HealthVisible { get; set; }
    public bool TemperatureVisible { get; set; }
    public bool KQExportVisible { get; set; }
}
