/*
 * Splits a fixed collection into pages of itemsPerPage items. Page is clamped to the valid range,
 * and PageItems yields the slice for the current page.
 */
namespace GarriLor.Client.Internal;

internal sealed class ItemsPaginatorHelper<T>
{
    public int Page
    {
        get => _page;
        // Clamped to 1..PagesCount: setting 0 gives 1, and setting 9 with 3 pages gives 3.
        set => _page = Math.Clamp(value, 1, Math.Max(PagesCount, 1));
    }

    public int PagesCount =>
        _items is not null ? _items.Count / _itemsPerPage + Math.Clamp(_items.Count % _itemsPerPage, 0, 1) : 1;

    public bool HasPrevPage => Page > 1;

    public bool HasNextPage => Page < PagesCount;

    public IEnumerable<T> PageItems => _items is not null
        ? _items.Skip((Page - 1) * _itemsPerPage).Take(_itemsPerPage)
        : [];

    private readonly IReadOnlyCollection<T> _items;
    private readonly int _itemsPerPage;
    private int _page = 1;

    public ItemsPaginatorHelper(IReadOnlyCollection<T> items, int itemsPerPage)
    {
        // Zero would make PagesCount divide by zero.
        ArgumentOutOfRangeException.ThrowIfNegativeOrZero(itemsPerPage);

        _items = items;
        _itemsPerPage = itemsPerPage;
    }
}
