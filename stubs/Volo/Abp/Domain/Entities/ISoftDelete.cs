// Stand-in for ABP.
namespace Volo.Abp.Domain.Entities;

public interface ISoftDelete
{
    bool IsDeleted { get; set; }
}
