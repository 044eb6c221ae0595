// Stand-in for ABP.
namespace Volo.Abp.Domain.Entities.Events;

public class EntityChangedEventData<TEntity>
{
    public TEntity Entity { get; }

    public EntityChangedEventData(TEntity entity)
    {
        Entity = entity;
    }
}
