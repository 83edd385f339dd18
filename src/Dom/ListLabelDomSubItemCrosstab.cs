namespace evrilix.ListLabel14.Dom
{
  /// <summary>DOM class of a crosstab.</summary>
  public class ListLabelDomSubItemCrosstab : ListLabelDomSubItemBase
  {
    public ListLabelDomSubItemCrosstab(ListLabelDomCollectionSubItemBases itemCollection) : this(itemCollection, itemCollection.Count) { }

    public ListLabelDomSubItemCrosstab(ListLabelDomCollectionSubItemBases itemCollection, int index) : base("Crosstab", itemCollection, index) { }

    internal ListLabelDomSubItemCrosstab(ListLabelDomItem item) : base("Crosstab", item) { }

    #region Properties/Methods
    /// <summary>List label project property Definition. Definition of the crosstab.</summary>
    public ListLabelDomPropertyCrosstabDefinition Definition
    {
      get { return new ListLabelDomPropertyCrosstabDefinition(GetObject("Definition")); }
    }

    /// <summary>List label project property SourceTablePath. Defines the data source path in the format 'TableName.SublistName'.</summary>
    public string SourceTablePath
    {
      get { return GetProperty("SourceTablePath"); }
      set
      {
        SetProperty("SourceTablePath", value);
        if (value.IndexOf('.') != -1)
          SetProperty("TableID", value.Substring(0, value.IndexOf('.')));
        else
          SetProperty("TableID", value);
      }
    }

    /// <summary>List label project property BorderDistance. Defines the border distance from upper left edges.</summary>
    public ListLabelDomPropertyReservedSpace BorderDistance
    {
      get { return new ListLabelDomPropertyReservedSpace(GetObject("BorderDistance")); }
    }
    #endregion
  }
}
