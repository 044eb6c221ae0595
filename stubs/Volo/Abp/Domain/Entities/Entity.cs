// Stand-in for ABP.
namespace Volo.Abp.Domain.Entities;

public abstract class Entity<TKey>
{
    /// <summary>
    /// Settable from anywhere here; ABP's setter is protected.
    /// </summary>
    public virtual TKey Id { get; set; }
}
