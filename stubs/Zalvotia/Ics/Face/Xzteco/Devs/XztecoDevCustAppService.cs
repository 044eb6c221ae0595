// Stand-in for the maker's Face Xzteco module.
using Volo.Abp.DependencyInjection;
using Zalvotia.Ics.Face.Xzteco.Devs.Dtos;

namespace Zalvotia.Ics.Face.Xzteco.Devs;

public class XztecoDevCustAppService : IXztecoDevCustAppService, ISingletonDependency
{
    public List<CreateXztecoDevCustDto> Requests { get; } = new();

    public Task CreateAsync(CreateXztecoDevCustDto input)
    {
        Requests.Add(input);
        return Task.CompletedTask;
    }
}
