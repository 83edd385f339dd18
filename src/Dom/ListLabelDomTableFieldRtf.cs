namespace evrilix.ListLabel14.Dom
{
  /// <summary>DOM class of an rtf table field.</summary>
  public class ListLabelDomTableFieldRtf : ListLabelDomTableFieldBase
  {
    public ListLabelDomTableFieldRtf(ListLabelDomCollectionTableFieldBases itemCollection, int index) : base("RTFText", itemCollection, index)
    {
    }

    public ListLabelDomTableFieldRtf(ListLabelDomCollectionTableFieldBases itemCollection) : this(itemCollection, itemCollection.Count)
    {
    }

    internal ListLabelDomTableFieldRtf(ListLabelDomItem item) : base("RTFText", item) { }

    #region Properties/Methods
    /// <summary>List label project property Contents. RTF content to print.</summary>
    public string Contents
    {
      get { return GetProperty("Contents"); }
      set { SetProperty("Contents", value); }
    }

    /// <summary>List label project property ExportAsPicture. List label 15 compatibility setting.</summary>
    public string ExportAsPicture
    {
      get { return GetProperty("ExportAsPicture"); }
      set { SetProperty("ExportAsPicture", value); }
    }

    /// <summary>List label project property FixedHeight. Object height.</summary>
    public string FixedHeight
    {
      get { return GetProperty("FixedHeight"); }
      set { SetProperty("FixedHeight", value); }
    }
    #endregion
  }
}
