namespace evrilix.ListLabel14.Dom
{
  /// <summary>DOM base class of a table field.</summary>
  public class ListLabelDomTableFieldBase : ListLabelDomItem
  {
    protected ListLabelDomTableFieldBase(string objectType, ListLabelDomCollectionTableFieldBases itemCollection, int index)
    {
      ListLabelDomItem newTableField = itemCollection.NewItem(index, objectType);
      this.domHandle = newTableField.Handle;
      this.internalParentComponent = newTableField.Parent;
      itemCollection.Insert(index, this);

      this.InternalObjectType = objectType;
    }
    internal ListLabelDomTableFieldBase(string objectType, ListLabelDomItem item) : base(item.Parent, item.Handle)
    {
      this.InternalObjectType = objectType;
    }

    internal string ObjectTypeLLX
    {
      get
      {
        if (this.ObjectType == "LLX")
          return GetProperty("ObjectTypeLLX");
        else
          return string.Empty;
      }
    }

    #region Properties/Methods
    /// <summary>List label project property Condition. Condition for printing.</summary>
    public string Condition
    {
      get { return GetProperty("Condition"); }
      set { SetProperty("Condition", value); }
    }

    /// <summary>List label project property Filling. Filling mode of the field.</summary>
    public ListLabelDomPropertyFillingExt Filling
    {
      get { return new ListLabelDomPropertyFillingExt(GetObject("Filling")); }
    }

    /// <summary>List label project property Name. Internal object name.</summary>
    public string Name
    {
      get { return GetProperty("Name"); }
      set { SetProperty("Name", value); }
    }

    /// <summary>List label project property ObjectType. Type of the field (text, drawing, chart...).</summary>
    internal string ObjectType
    {
      get { return GetProperty("ObjectType"); }
    }

    /// <summary>List label project property Frame. Frame of the field.</summary>
    public ListLabelDomPropertyFrameExt Frame
    {
      get { return new ListLabelDomPropertyFrameExt(GetObject("Frame")); }
    }

    /// <summary>List label project property LinkUrl. Link to open when double-clicking.</summary>
    public string LinkUrl
    {
      get { return GetProperty("LinkURL"); }
      set { SetProperty("LinkURL", value); }
    }

    /// <summary>List label project property Width. Width of the field.</summary>
    public string Width
    {
      get { return GetProperty("Width"); }
      set { SetProperty("Width", value); }
    }
    #endregion
  }
}
