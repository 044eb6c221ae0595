// Stand-in for ABP (Volo.Abp).
namespace Volo.Abp.DependencyInjection;

public interface ITransientDependency
{
}
