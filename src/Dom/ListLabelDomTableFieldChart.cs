namespace evrilix.ListLabel14.Dom
{
  /// <summary>DOM class of a chart table field.</summary>
  public class ListLabelDomTableFieldChart : ListLabelDomTableFieldBase
  {
    public ListLabelDomTableFieldChart(LlChartType chartType, ListLabelDomCollectionTableFieldBases itemCollection, int index) : base("Chart", itemCollection, index)
    {
      ListLabelDomHelper.AdjustChartDefinitionSettings(chartType, this.Definition);
    }

    public ListLabelDomTableFieldChart(LlChartType chartType, ListLabelDomCollectionTableFieldBases itemCollection) : this(chartType, itemCollection, itemCollection.Count){}

    internal ListLabelDomTableFieldChart(ListLabelDomItem item) : base("Chart", item) { }

    #region Properties/Methods
    /// <summary>List label project property Definition. List label chart definition object.</summary>
    public ListLabelDomPropertyChartDefinition Definition
    {
      get { return new ListLabelDomPropertyChartDefinition(GetObject("Definition")); }
    }

    /// <summary>List label project property ExportAsPicture. List label 15 compatibility setting.</summary>
    public string ExportAsPicture
    {
      get { return GetProperty("ExportAsPicture"); }
      set { SetProperty("ExportAsPicture", value); }
    }

    /// <summary>List label project property Height. Height of the object.</summary>
    public string Height
    {
      get { return GetProperty("Height"); }
      set { SetProperty("Height", value); }
    }

    /// <summary>List label project property SourceTablePath. Defines the data source path in the format 'TableName.SublistName'.</summary>
    public string SourceTablePath
    {
      get { if (this.PropertyExists("SourceTablePath")) return GetProperty("SourceTablePath"); else return ""; }
      set { if (this.PropertyExists("SourceTablePath")) SetProperty("SourceTablePath", value); }
    }
    #endregion
  }
}
