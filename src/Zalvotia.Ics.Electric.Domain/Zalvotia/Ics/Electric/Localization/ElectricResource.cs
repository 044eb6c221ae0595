/*
 * Type with no members that names a localization resource by its Type.
 */
namespace Zalvotia.Ics.Electric.Localization;

public class ElectricResource
{
}
