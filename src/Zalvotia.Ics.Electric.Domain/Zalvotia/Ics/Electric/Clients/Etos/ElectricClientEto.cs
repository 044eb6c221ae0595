/*
 * Payload type carrying a client's Id, Name and DeviceNo.
 */
namespace Zalvotia.Ics.Electric.Clients.Etos;

public class ElectricClientEto
{
    public Guid Id { get; set; }
    public string Name { get; set; }
    public string DeviceNo { get; set; }
}
