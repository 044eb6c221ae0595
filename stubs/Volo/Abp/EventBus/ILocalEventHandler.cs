// Stand-in for ABP.
namespace Volo.Abp.EventBus;

public interface ILocalEventHandler<in TEvent>
{
    Task HandleEventAsync(TEvent eventData);
}
