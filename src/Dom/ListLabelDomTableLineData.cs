/*
 * Wraps a table data line; it adds no members to the base line.
 */
namespace evrilix.ListLabel14.Dom
{
  /// <summary>DOM class of a data line.</summary>
  public class ListLabelDomTableLineData : ListLabelDomTableLineBase
  {
    /// <summary>
    /// Passing Count as the index appends the line after the existing ones.
    /// </summary>
    public ListLabelDomTableLineData(ListLabelDomCollectionTableLinesData itemCollection) : this(itemCollection, itemCollection.Count)
    {
    }

    public ListLabelDomTableLineData(ListLabelDomCollectionTableLinesData itemCollection, int index) : base(itemCollection, index)
    {
    }

    internal ListLabelDomTableLineData(ListLabelDomItem item) : base(item) { }
  }
}
