// Stand-in for ABP.
namespace Volo.Abp;

public class DisposeAction : IDisposable
{
    private readonly Action _action;

    public DisposeAction(Action action)
    {
        _action = action;
    }

    public void Dispose() => _action();
}
