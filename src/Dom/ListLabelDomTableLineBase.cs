namespace evrilix.ListLabel14.Dom
{
  /// <summary>DOM base class of a table line.</summary>
  public abstract class ListLabelDomTableLineBase : ListLabelDomItem
  {
    protected ListLabelDomTableLineBase(ListLabelDomCollectionTableLinesBase itemCollection, int index)
    {
      ListLabelDomItem newLine = itemCollection.NewItem(index, "Line");
      this.domHandle = newLine.Handle;
      this.internalParentComponent = newLine.Parent;
      itemCollection.Insert(index, this);

      this.InternalObjectType = "Line";
    }
    internal ListLabelDomTableLineBase(ListLabelDomItem item) : base(item.Parent, item.Handle) { }

    ListLabelDomCollectionTableFieldBases fieldCollection;
    /// <summary>List label project property Fields.</summary>
    public ListLabelDomCollectionTableFieldBases Fields
    {
      get
      {
        if (this.fieldCollection == null)
          this.fieldCollection = new ListLabelDomCollectionTableFieldBases(GetObject("Fields"));
        return this.fieldCollection;
      }
    }

    #region Properties/Methods
    /// <summary>List label project property Name. Internal name of the line.</summary>
    public string Name
    {
      get { return GetProperty("Name"); }
      set { SetProperty("Name", value); }
    }

    /// <summary>List label project property Condition. Condition for printing.</summary>
    public string Condition
    {
      get { return GetProperty("Condition"); }
      set { SetProperty("Condition", value); }
    }

    /// <summary>List label project property DisplayInDesigner. Notification when used within a list label project.</summary>
    public string DisplayInDesigner
    {
      get { return GetProperty("DisplayInDesigner"); }
      set { SetProperty("DisplayInDesigner", value); }
    }

    /// <summary>List label project property IgnoreEmpty. Do not print if no text columns are printed (only drawings, or columns marked with IgnoreEmpty = True).</summary>
    public string IgnoreEmpty
    {
      get { return GetProperty("IgnoreEmpty"); }
      set { SetProperty("IgnoreEmpty", value); }
    }

    /// <summary>List label project property ReservedSpace. Defines the distance between a field's border and its drawing, or between fields in a table.</summary>
    public ListLabelDomPropertyReservedSpace ReservedSpace
    {
      get { return new ListLabelDomPropertyReservedSpace(GetObject("ReservedSpace")); }
    }

    /// <summary>List label project property DefaultFont. Returns the font of all fields in this line.</summary>
    public ListLabelDomPropertyFontExt DefaultFont
    {
      get { return new ListLabelDomPropertyFontExt(GetObject("DefaultFont")); }
    }

    /// <summary>List label project property Bookmark. Defines bookmark settings.</summary>
    public ListLabelDomPropertyBookmark Bookmark
    {
      get { return new ListLabelDomPropertyBookmark(GetObject("Bookmark")); }
    }
    #endregion
  }
}
