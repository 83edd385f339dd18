namespace evrilix.ListLabel14.Dom
{
  /// <summary>List label object model class of a drawing table field.</summary>
  public class ListLabelDomTableFieldDrawing : ListLabelDomTableFieldBase
  {
    public ListLabelDomTableFieldDrawing(ListLabelDomCollectionTableFieldBases itemCollection, int index) : base("Drawing", itemCollection, index) { }

    public ListLabelDomTableFieldDrawing(ListLabelDomCollectionTableFieldBases itemCollection) : this(itemCollection, itemCollection.Count) { }

    internal ListLabelDomTableFieldDrawing(ListLabelDomItem item) : base("Drawing", item) { }

    #region Properties/Methods
    /// <summary>List label project property AlignmentVertical. Vertical alignment of the image.</summary>
    public string AlignmentVertical
    {
      get { return GetProperty("AlignmentVertical"); }
      set { SetProperty("AlignmentVertical", value); }
    }

    /// <summary>List label project property Contents. Name of the image.</summary>
    public string Contents
    {
      get { return GetProperty("Contents"); }
      set { SetProperty("Contents", value); }
    }

    /// <summary>List label project property Height. Height of the image if Isotropic is False.</summary>
    public string Height
    {
      get { return GetProperty("Height"); }
      set { SetProperty("Height", value); }
    }

    /// <summary>List label project property Isotropic. True to keep the image ratio.</summary>
    public string Isotropic
    {
      get { return GetProperty("Isotropic"); }
      set { SetProperty("Isotropic", value); }
    }
    #endregion
  }
}
