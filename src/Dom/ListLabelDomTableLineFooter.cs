/*
 * Wraps a table footer line; all of its members come from the base line, which also creates and
 * inserts it.
 */
namespace evrilix.ListLabel14.Dom
{
  /// <summary>DOM class of a footer line.</summary>
  public class ListLabelDomTableLineFooter : ListLabelDomTableLineBase
  {
    /// <summary>
    /// Using Count as the index appends the footer after the existing lines.
    /// </summary>
    public ListLabelDomTableLineFooter(ListLabelDomCollectionTableLinesFooter itemCollection) : this(itemCollection, itemCollection.Count)
    {
    }

    public ListLabelDomTableLineFooter(ListLabelDomCollectionTableLinesFooter itemCollection, int index) : base(itemCollection, index)
    {
    }

    internal ListLabelDomTableLineFooter(ListLabelDomItem item) : base(item) { }
  }
}
