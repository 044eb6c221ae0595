// Stand-in for ABP.
using Volo.Abp.DependencyInjection;

namespace Volo.Abp.Data;

public class DataFilter : IDataFilter, IScopedDependency
{
    /// <summary>
    /// State is counted per scope here, whereas ABP tracks filter state per async flow.
    /// </summary>
    private readonly Dictionary<Type, int> _disabled = new();

    public IDisposable Disable<TFilter>() where TFilter : class
    {
        _disabled[typeof(TFilter)] = _disabled.GetValueOrDefault(typeof(TFilter)) + 1;
        return new DisposeAction(() => _disabled[typeof(TFilter)]--);
    }

    public bool IsEnabled<TFilter>() where TFilter : class => _disabled.GetValueOrDefault(typeof(TFilter)) == 0;
}
