// Stand-in for ABP.
namespace Volo.Abp.Domain.Entities.Events.Distributed;

public class AutoEntityDistributedEventSelectorList : List<Type>
{
    /// <summary>
    /// This stores the exact type; ABP's selector also matches subclasses.
    /// </summary>
    public void Add<TEntity>() => Add(typeof(TEntity));
}
