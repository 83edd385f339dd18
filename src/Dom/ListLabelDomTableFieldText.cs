namespace evrilix.ListLabel14.Dom
{
  /// <summary>DOM class of a text table field.</summary>
  public class ListLabelDomTableFieldText : ListLabelDomTableFieldBase
  {
    #region Constructors
    public ListLabelDomTableFieldText(ListLabelDomCollectionTableFieldBases itemCollection) : this(itemCollection, itemCollection.Count)
    { }

    public ListLabelDomTableFieldText(ListLabelDomCollectionTableFieldBases itemCollection, int index) : base("Text", itemCollection, index)
    {
    }
    internal ListLabelDomTableFieldText(ListLabelDomItem item) : base("Text", item) { }
    #endregion

    /// <summary>List label project property Adjusted. Border alignment.</summary>
    public string Adjusted
    {
      get { return GetProperty("Adjusted"); }
      set { SetProperty("Adjusted", value); }
    }

    /// <summary>List label project property LineSpacing. Distance of single lines.</summary>
    public string LineSpacing
    {
      get { return GetProperty("LineSpacing"); }
      set { SetProperty("LineSpacing", value); }
    }


    #region Properties/Methods
    /// <summary>List label project property AlignmentHorizontal. Horizontal alignment.</summary>
    public ListLabelDomPropertyAlignmentHorizontal AlignmentHorizontal
    {
      get { return new ListLabelDomPropertyAlignmentHorizontal(GetObject("AlignmentHorizontal")); }
    }

    /// <summary>List label project property AlignmentVertical. Vertical alignment.</summary>
    public string AlignmentVertical
    {
      get { return GetProperty("AlignmentVertical"); }
      set { SetProperty("AlignmentVertical", value); }
    }

    /// <summary>List label project property Contents. Text to display.</summary>
    public string Contents
    {
      get { return GetProperty("Contents"); }
      set { SetProperty("Contents", value); }
    }

    /// <summary>List label project property Direction. Text direction.</summary>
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

    /// <summary>List label project property FixedHeight. Object height.</summary>
    public string FixedHeight
    {
      get { return GetProperty("FixedHeight"); }
      set { SetProperty("FixedHeight", value); }
    }

    /// <summary>List label project property Font. Font of the text field.</summary>
    public ListLabelDomPropertyFontExt Font
    {
      get { return new ListLabelDomPropertyFontExt(GetObject("Font")); }
    }

    /// <summary>List label project property Wrapping. Limits for text wrapping.</summary>
    public ListLabelDomPropertyFieldWrapping Wrapping
    {
      get { return new ListLabelDomPropertyFieldWrapping(GetObject("Wrapping")); }
    }

    /// <summary>List label project property OptimizeSpaces. Emphasize whitespace.</summary>
    public string OptimizeSpaces
    {
      get { return GetProperty("OptimizeSpaces"); }
      set { SetProperty("OptimizeSpaces", value); }
    }

    /// <summary>List label project property OutputFormatter. Formatting of the contents before output.</summary>
    public ListLabelDomPropertyOutputFormatterBase OutputFormatter
    {
      get { return ListLabelDomHelper.SafeFormatterCast(new ListLabelDomPropertyOutputFormatterBase(GetObject("OutputFormatter"))); }
    }
    #endregion
  }
}
