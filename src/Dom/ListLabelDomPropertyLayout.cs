namespace evrilix.ListLabel14.Dom
{
  /// <summary>DOM class of a layout.</summary>
  public class ListLabelDomPropertyLayout : ListLabelDomItem
  {
    internal ListLabelDomPropertyLayout(ListLabelDomItem item) : base(item.Parent, item.Handle) { }

    /// <summary>List label project property PrintOrder. Arrangement of pages.</summary>
    public string PrintOrder
    {
      get { return GetProperty("PrintOrder"); }
      set { SetProperty("PrintOrder", value); }
    }

    /// <summary>List label project property XCount. Number of columns.</summary>
    public string XCount
    {
      get { return GetProperty("XCount"); }
      set { SetProperty("XCount", value); }
    }

    /// <summary>List label project property XDistance. Horizontal distance between two label fields.</summary>
    public string XDistance
    {
      get { return GetProperty("XDistance"); }
      set { SetProperty("XDistance", value); }
    }

    /// <summary>List label project property XOffset. Offset of the left edge of page.</summary>
    public string XOffset
    {
      get { return GetProperty("XOffset"); }
      set { SetProperty("XOffset", value); }
    }

    /// <summary>List label project property XSize. Width of a cell.</summary>
    public string XSize
    {
      get { return GetProperty("XSize"); }
      set { SetProperty("XSize", value); }
    }

    /// <summary>List label project property YCount. Number of lines per page.</summary>
    public string YCount
    {
      get { return GetProperty("YCount"); }
      set { SetProperty("YCount", value); }
    }

    /// <summary>List label project property YDistance. Vertical distance between two label fields.</summary>
    public string YDistance
    {
      get { return GetProperty("YDistance"); }
      set { SetProperty("YDistance", value); }
    }

    /// <summary>List label project property YOffset. Offset of the top edge of page.</summary>
    public string YOffset
    {
      get { return GetProperty("YOffset"); }
      set { SetProperty("YOffset", value); }
    }

    /// <summary>List label project property YSize. Height of a cell.</summary>
    public string YSize
    {
      get { return GetProperty("YSize"); }
      set { SetProperty("YSize", value); }
    }
  }
}
