// Stand-in for ABP (Volo.Abp).
using Microsoft.Extensions.Localization;
using Volo.Abp.DependencyInjection;

namespace Volo.Abp.Localization;

public class JsonStringLocalizerFactory : IStringLocalizerFactory, ISingletonDependency
{
    public IStringLocalizer Create(Type resourceSource) => new JsonStringLocalizer(resourceSource);

    public IStringLocalizer Create(string baseName, string location) => throw new NotSupportedException();
}
