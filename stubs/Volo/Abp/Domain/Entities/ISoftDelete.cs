// Stand-in for ABP (Volo.Abp).
namespace Volo.Abp.Domain.Entities;

public interface ISoftDelete
{
    bool IsDeleted { get; set; }
}
