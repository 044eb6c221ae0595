// Stand-in for ABP.
namespace Volo.Abp.Application.Dtos;

public class PagedResultDto<T>
{
    public long TotalCount { get; set; }
    /// <summary>
    /// Stays null when unset here; ABP returns an empty list.
    /// </summary>
    public IReadOnlyList<T> Items { get; set; }

    public PagedResultDto()
    {
    }

    public PagedResultDto(long totalCount, IReadOnlyList<T> items)
    {
        TotalCount = totalCount;
        Items = items;
    }
}
