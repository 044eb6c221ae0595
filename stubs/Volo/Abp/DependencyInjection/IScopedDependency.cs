// Stand-in for ABP.
namespace Volo.Abp.DependencyInjection;

public interface IScopedDependency
{
}
