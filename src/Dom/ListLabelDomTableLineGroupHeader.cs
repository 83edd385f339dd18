namespace evrilix.ListLabel14.Dom
{
  /// <summary>DOM class of a group header line.</summary>
  public class ListLabelDomTableLineGroupHeader : ListLabelDomTableLineBase
  {
    public ListLabelDomTableLineGroupHeader(ListLabelDomCollectionTableLinesGroupHeader itemCollection) : this(itemCollection, itemCollection.Count)
    {
    }

    public ListLabelDomTableLineGroupHeader(ListLabelDomCollectionTableLinesGroupHeader itemCollection, int index) : base(itemCollection, index)
    {
    }

    internal ListLabelDomTableLineGroupHeader(ListLabelDomItem item) : base(item) { }

    #region Properties/Methods

    /// <summary>List label project property GroupBy. Evaluated data group.</summary>
    public string GroupBy
    {
      get { return GetProperty("GroupBy"); }
      set { SetProperty("GroupBy", value); }
    }

    /// <summary>List label project property GroupSums. Enable automatic group summation.</summary>
    public string GroupSums
    {
      get { return GetProperty("GroupSums"); }
      set { SetProperty("GroupSums", value); }
    }

    /// <summary>List label project property BreakBefore. Defines whether or not a page-break occurs before printing the header line. </summary>
    public string BreakBefore
    {
      get { return GetProperty("BreakBefore"); }
      set { SetProperty("BreakBefore", value); }
    }

    /// <summary>List label project property RepeatAsHeader. Repeats the line at every new table page.</summary>
    public string RepeatAsHeader
    {
      get { return GetProperty("RepeatAsHeader"); }
      set { SetProperty("RepeatAsHeader", value); }
    }
    #endregion
  }
}
