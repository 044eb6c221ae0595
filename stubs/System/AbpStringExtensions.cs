// Stand-in for ABP (Volo.Abp).
namespace System;

public static class AbpStringExtensions
{
    public static bool IsNullOrEmpty(this string str) => string.IsNullOrEmpty(str);
}
