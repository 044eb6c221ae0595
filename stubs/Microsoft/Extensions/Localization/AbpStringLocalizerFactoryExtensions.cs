// Stand-in for ABP.
namespace Microsoft.Extensions.Localization;

public static class AbpStringLocalizerFactoryExtensions
{
    public static IStringLocalizer Create<TResource>(this IStringLocalizerFactory localizerFactory) => localizerFactory.Create(typeof(TResource));
}
