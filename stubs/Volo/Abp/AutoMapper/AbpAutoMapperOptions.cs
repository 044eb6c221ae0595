// Stand-in for ABP (Volo.Abp).
using AutoMapper;

namespace Volo.Abp.AutoMapper;

public class AbpAutoMapperOptions
{
    public List<Action<IMapperConfigurationExpression>> Configurators { get; } = new();
    public List<Type> ValidatingProfiles { get; } = new();

    public void AddMaps<TModule>(bool validate = false)
    {
        var assembly = typeof(TModule).Assembly;
        Configurators.Add(configuration => configuration.AddMaps(assembly));
        if (validate)
        {
            ValidatingProfiles.AddRange(assembly.GetTypes().Where(t => typeof(Profile).IsAssignableFrom(t)));
        }
    }
}
