/*
 * Exposes the settings of a chart engine item as typed members. The public constructor fixes
 * chartType "2", dataMode "4" and flat "True" and passes them with the given item to the base
 * class. Axes, filling and the secondary value axis are returned as fresh wrappers around
 * GetObject results, while UseLightEffect is a string routed through GetProperty and SetProperty.
 */
namespace evrilix.ListLabel14.Dom
{
  public class ListLabelDomPropertyChartEngineLineStackedRelative : ListLabelDomPropertyChartEngineBase
  {
    /// <summary>
    /// Passes dataMode "4"; otherwise it matches the dataMode "3" line engine, member for member.
    /// </summary>
    public ListLabelDomPropertyChartEngineLineStackedRelative(ListLabelDomPropertyChartEngineBase item) : this("2", "4", "True", item) { }

    internal ListLabelDomPropertyChartEngineLineStackedRelative(string chartType, string dataMode, string flat, ListLabelDomItem item)
        : base(chartType, dataMode, flat, item)
    {
    }

    public ListLabelDomPropertyChartSecondaryValueAxis SecondaryValueAxis
    {
      get
      {
        return (new ListLabelDomPropertyChartSecondaryValueAxis(this.GetObject("SecondaryValueAxis")));
      }
    }

    /// <summary>
    /// Represents the background filling properties of the chart
    /// </summary>
    public ListLabelDomPropertyFilling Filling
    {
      get
      {
        return (new ListLabelDomPropertyFilling(this.GetObject("Filling")));
      }
    }

    /// <summary>
    /// Represents the y axis of the chart
    /// </summary>
    public ListLabelDomPropertyCategoryAxis YAxis
    {
      get
      {
        return (new ListLabelDomPropertyCategoryAxis(this.GetObject("YAxis")));
      }
    }

    /// <summary>
    /// Represents the x axis of the chart
    /// </summary>
    public ListLabelDomPropertyCategoryAxis XAxis
    {
      get
      {
        return (new ListLabelDomPropertyCategoryAxis(this.GetObject("XAxis")));
      }
    }

    public ListLabelDomPropertyValueAxisArray ZAxes
    {
      get
      {
        // Value axes come from "ZAxes", while XAxis and YAxis above each wrap a single category
        // axis.
        return (new ListLabelDomPropertyValueAxisArray(this.GetObject("ZAxes")));
      }
    }

    public string UseLightEffect
    {
      get
      {
        return GetProperty("UseLightEffect");
      }
      set
      {
        SetProperty("UseLightEffect", value);
      }
    }
  }
}
