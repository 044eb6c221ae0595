using Zalvotia.Ics.Electric.Clients.Dtos;

namespace Zalvotia.Ics.Electric.Clients;

public class ElectricClientAppServiceTests : ElectricTestBase
{
    [Fact]
    public async Task Created_client_reads_back()
    {
        var created = await Resolve<ElectricClientAppService>().CreateAsync(new CreateUpdateElectricClientDto { Name = "Meter A", DeviceNo = "M-001" });

        var client = await Resolve<ElectricClientAppService>().GetAsync(created.Id);

        Assert.Equal("Meter A", client.Name);
        Assert.Equal("M-001", Assert.Single(await Resolve<ElectricClientAppService>().GetAllListAsync()).DeviceNo);
    }
}
