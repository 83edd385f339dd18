namespace evrilix.ListLabel14.Dom
{
  /// <summary>DOM class of a chart subtable.</summary>
  public class ListLabelDomSubItemChart : ListLabelDomSubItemBase
  {
    public ListLabelDomSubItemChart(LlChartType chartType, ListLabelDomCollectionSubItemBases itemCollection) : this(chartType, itemCollection, itemCollection.Count) { }

    public ListLabelDomSubItemChart(LlChartType chartType, ListLabelDomCollectionSubItemBases itemCollection, int index) : base("Chart", itemCollection, index)
    {
      ListLabelDomHelper.AdjustChartDefinitionSettings(chartType, this.Definition);
    }
    internal ListLabelDomSubItemChart(ListLabelDomItem item) : base("Chart", item) { }

    #region Properties/Methods
    /// <summary>List label project property Definition. Definition of the chart.</summary>
    public ListLabelDomPropertyChartDefinition Definition
    {
      get { return new ListLabelDomPropertyChartDefinition(GetObject("Definition")); }
    }

    /// <summary>List label project property BorderDistance. Defines the distance between the chart and the subtable edges.</summary>
    public ListLabelDomPropertyReservedSpace BorderDistance
    {
      get { return new ListLabelDomPropertyReservedSpace(GetObject("BorderDistance")); }
    }

    /// <summary>List label project property ReserveSpaceForSubtitle. Reserves space for the chart subtitle in spite of 'Visible = False'.</summary>
    public string ReserveSpaceForSubtitle
    {
      get { try { return GetProperty("ReserveSpaceForSubtitle"); } catch (LL_UnknownProperty_Exception) { return string.Empty; } }
      set { try { SetProperty("ReserveSpaceForSubtitle", value); } catch (LL_UnknownProperty_Exception) { } }
    }

    /// <summary>List label project property SourceTablePath. Defines the data source path in the format 'TableName.SublistName'.</summary>
    public string SourceTablePath
    {
      get { try { return GetProperty("SourceTablePath"); } catch (LL_UnknownProperty_Exception) { return string.Empty; } }
      set
      {
        try
        {
          SetProperty("SourceTablePath", value);
          if (value.IndexOf('.') != -1)
            SetProperty("TableID", value.Substring(0, value.IndexOf('.')));
          else
            SetProperty("TableID", value);
        }
        catch (LL_UnknownProperty_Exception)
        {
        }
      }
    }

    /// <summary>List label project property SortOrderId. Defines the sort keys to sort the chart data.</summary>
    public string SortOrderId
    {
      get { try { return GetProperty("SortOrderID"); } catch (LL_UnknownProperty_Exception) { return string.Empty; } }
      set { try { SetProperty("SortOrderID", value); } catch (LL_UnknownProperty_Exception) { } }
    }

    /// <summary>List label project property Height. Height of the object.</summary>
    public string Height
    {
      get { return GetProperty("Height"); }
      set { SetProperty("Height", value); }
    }
    #endregion
  }
}
