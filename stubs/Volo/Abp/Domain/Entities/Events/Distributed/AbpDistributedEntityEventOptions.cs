// Stand-in for ABP.
namespace Volo.Abp.Domain.Entities.Events.Distributed;

public class AbpDistributedEntityEventOptions
{
    public AutoEntityDistributedEventSelectorList AutoEventSelectors { get; } = new();
    public EtoMappingDictionary EtoMappings { get; } = new();
}
