// Stand-in for ABP.
using System.Reflection;

namespace Volo.Abp.AutoMapper;

public class AbpAutoMapperOptions
{
    public List<Assembly> Assemblies { get; } = new();
    public List<Assembly> ValidatedAssemblies { get; } = new();

    public void AddMaps<TModule>(bool validate = false)
    {
        Assemblies.Add(typeof(TModule).Assembly);
        if (validate)
        {
            ValidatedAssemblies.Add(typeof(TModule).Assembly);
        }
    }
}
