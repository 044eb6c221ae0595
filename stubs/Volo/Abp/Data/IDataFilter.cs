// Stand-in for ABP.
namespace Volo.Abp.Data;

public interface IDataFilter
{
    IDisposable Disable<TFilter>() where TFilter : class;
    bool IsEnabled<TFilter>() where TFilter : class;
}
