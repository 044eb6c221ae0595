// Stand-in for ABP.
namespace Volo.Abp.Domain.Entities;

public class EntityNotFoundException : Exception
{
    public EntityNotFoundException(Type entityType, object id)
        : base($"There is no {entityType.Name} with id {id}.")
    {
    }
}
