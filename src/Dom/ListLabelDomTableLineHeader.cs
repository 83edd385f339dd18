/*
 * Wraps a table header line with no members beyond the base line.
 */
namespace evrilix.ListLabel14.Dom
{
  /// <summary>DOM class of a header line.</summary>
  public class ListLabelDomTableLineHeader : ListLabelDomTableLineBase
  {
    public ListLabelDomTableLineHeader(ListLabelDomCollectionTableLinesHeader itemCollection) : this(itemCollection, itemCollection.Count)
    {
    }

    /// <summary>
    /// The base creates a new "Line" item at index in the collection, then inserts this wrapper
    /// there.
    /// </summary>
    public ListLabelDomTableLineHeader(ListLabelDomCollectionTableLinesHeader itemCollection, int index) : base(itemCollection, index)
    {
    }

    internal ListLabelDomTableLineHeader(ListLabelDomItem item) : base(item) { }
  }
}
