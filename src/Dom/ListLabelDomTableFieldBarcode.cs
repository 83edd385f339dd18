namespace evrilix.ListLabel14.Dom
{
  /// <summary>DOM class of a barcode table field.</summary>
  public class ListLabelDomTableFieldBarcode : ListLabelDomTableFieldBase
  {
    public ListLabelDomTableFieldBarcode(ListLabelDomCollectionTableFieldBases itemCollection) : this(itemCollection, itemCollection.Count) { }
    public ListLabelDomTableFieldBarcode(ListLabelDomCollectionTableFieldBases itemCollection, int index) : base("Barcode", itemCollection, index) { }
    internal ListLabelDomTableFieldBarcode(ListLabelDomItem item) : base("Barcode", item) { }

    #region Properties/Methods
    /// <summary>List label project property AlignmentVertical. Alignment of text in barcode.</summary>
    public string AlignmentVertical
    {
      get { return GetProperty("AlignmentVertical"); }
      set { SetProperty("AlignmentVertical", value); }
    }

    /// <summary>List label project property BarRatio. Ratio factor of barcode when automatic resize (e.g. when scaling) is used.</summary>
    public string BarRatio
    {
      get { return GetProperty("BarRatio"); }
      set { SetProperty("BarRatio", value); }
    }

    /// <summary>List label project property Direction. Orientation of barcode.</summary>
    public string Direction
    {
      get { return GetProperty("Direction"); }
      set { SetProperty("Direction", value); }
    }

    /// <summary>List label project property ExportAsPicture. List label 15 compatibility setting.</summary>
    public string ExportAsPicture
    {
      get { return GetProperty("ExportAsPicture"); }
      set { SetProperty("ExportAsPicture", value); }
    }

    /// <summary>List label project property FixedBarOptions. Settings for bar width, narrow ratio, and so on.</summary>
    public ListLabelDomPropertyFixedBarOptions FixedBarOptions
    {
      get { return new ListLabelDomPropertyFixedBarOptions(GetObject("FixedBarOptions")); }
    }

    /// <summary>List label project property BarColor. Color of barcode lines. 0 for automatic.</summary>
    public string BarColor
    {
      get { return GetProperty("BarColor"); }
      set { SetProperty("BarColor", value); }
    }

    /// <summary>List label project property Contents. Text to convert to barcode.</summary>
    public string Contents
    {
      get { return GetProperty("Contents"); }
      set { SetProperty("Contents", value); }
    }

    /// <summary>List label project property Font. Font of the text in barcode (if WithText = True).</summary>
    public ListLabelDomPropertyFontExt Font
    {
      get { return new ListLabelDomPropertyFontExt(GetObject("Font")); }
    }

    /// <summary>List label project property Height. Height of barcode.</summary>
    public string Height
    {
      get { return GetProperty("Height"); }
      set { SetProperty("Height", value); }
    }

    /// <summary>List label project property WithText. True to show the barcode text.</summary>
    public string WithText
    {
      get { return GetProperty("WithText"); }
      set { SetProperty("WithText", value); }
    }
    #endregion
  }
}
