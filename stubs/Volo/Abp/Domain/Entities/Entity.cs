// Stand-in for ABP (Volo.Abp).
namespace Volo.Abp.Domain.Entities;

public abstract class Entity<TKey>
{
    public virtual TKey Id { get; set; }
}
