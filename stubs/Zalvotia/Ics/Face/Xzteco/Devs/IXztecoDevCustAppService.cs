// Stand-in for the maker's Face Xzteco module.
using Zalvotia.Ics.Face.Xzteco.Devs.Dtos;

namespace Zalvotia.Ics.Face.Xzteco.Devs;

public interface IXztecoDevCustAppService
{
    Task CreateAsync(CreateXztecoDevCustDto input);
}
