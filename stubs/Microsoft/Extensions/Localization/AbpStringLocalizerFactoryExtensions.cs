// Stand-in for ABP (Volo.Abp).
namespace Microsoft.Extensions.Localization;

public static class AbpStringLocalizerFactoryExtensions
{
    public static IStringLocalizer Create<TResource>(this IStringLocalizerFactory localizerFactory) => localizerFactory.Create(typeof(TResource));
}
