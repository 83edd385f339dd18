namespace evrilix.ListLabel14.Dom
{
  /// <summary>DOM class of a group footer line.</summary>
  public class ListLabelDomTableLineGroupFooter : ListLabelDomTableLineBase
  {
    public ListLabelDomTableLineGroupFooter(ListLabelDomCollectionTableLinesGroupFooter itemCollection) : this(itemCollection, itemCollection.Count)
    {
    }

    public ListLabelDomTableLineGroupFooter(ListLabelDomCollectionTableLinesGroupFooter itemCollection, int index) : base(itemCollection, index)
    {
    }

    internal ListLabelDomTableLineGroupFooter(ListLabelDomItem item) : base(item) { }

    #region Properties/Methods
    /// <summary>List label project property GroupBy. Name of the evaluated group.</summary>
    public string GroupBy
    {
      get { return GetProperty("GroupBy"); }
      set { SetProperty("GroupBy", value); }
    }

    /// <summary>List label project property GroupSums. Enables automatic group summation.</summary>
    public string GroupSums
    {
      get { return GetProperty("GroupSums"); }
      set { SetProperty("GroupSums", value); }
    }

    /// <summary>List label project property TriggerNewPage. Defines whether or not a page-break occurs before printing a group header line.</summary>
    public string TriggerNewPage
    {
      get { return GetProperty("TriggerNewPage"); }
      set { SetProperty("TriggerNewPage", value); }
    }
    #endregion
  }
}
