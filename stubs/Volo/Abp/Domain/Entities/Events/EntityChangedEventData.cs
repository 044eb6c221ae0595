// Stand-in for ABP (Volo.Abp).
namespace Volo.Abp.Domain.Entities.Events;

public class EntityChangedEventData<TEntity>
{
    public TEntity Entity { get; }

    public EntityChangedEventData(TEntity entity)
    {
        Entity = entity;
    }
}
