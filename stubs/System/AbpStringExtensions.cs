// Stand-in for ABP.
namespace System;

public static class AbpStringExtensions
{
    public static bool IsNullOrEmpty(this string str) => string.IsNullOrEmpty(str);
}
