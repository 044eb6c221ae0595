// Stand-in for the maker's Face Xzteco module.
using Zalvotia.Ics.Face.Xzteco.Enums;

namespace Zalvotia.Ics.Face.Xzteco.Devs.Dtos;

public class CreateXztecoDevCustDto
{
    public string DevSn { get; set; }
    public long CustId { get; set; }
    public string AsyncId { get; set; }
    public XztecoDevCustEnum Status { get; set; }
}
