// Stand-in for ABP (Volo.Abp).
namespace Volo.Abp.EventBus;

public interface ILocalEventHandler<in TEvent>
{
    Task HandleEventAsync(TEvent eventData);
}
