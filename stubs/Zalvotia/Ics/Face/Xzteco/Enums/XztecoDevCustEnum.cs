// Stand-in for the maker's Face Xzteco module.
namespace Zalvotia.Ics.Face.Xzteco.Enums;

public enum XztecoDevCustEnum
{
    Enabled,
    Disabled
}
