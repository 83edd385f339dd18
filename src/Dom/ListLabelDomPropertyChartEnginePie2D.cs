/*
 * Exposes the settings of a chart engine item as typed members. The public constructor fixes
 * chartType "0", dataMode "0" and flat "True" before calling the base class. Several members read
 * keys that differ from their own names.
 */
namespace evrilix.ListLabel14.Dom
{
  public class ListLabelDomPropertyChartEnginePie2D : ListLabelDomPropertyChartEngineBase
  {
    /// <summary>
    /// Matches the Pie3D constructor except for flat, which is "True" here.
    /// </summary>
    public ListLabelDomPropertyChartEnginePie2D(ListLabelDomPropertyChartEngineBase item) : this("0", "0", "True", item) { }

    internal ListLabelDomPropertyChartEnginePie2D(string chartType, string dataMode, string flat, ListLabelDomItem item)
        : base(chartType, dataMode, flat, item)
    {
    }

    public string ColorMode
    {
      get
      {
        // The property named ColorMode reads and writes the key "ColorModePie", not "ColorMode".
        return GetProperty("ColorModePie");
      }
      set
      {
        SetProperty("ColorModePie", value);
      }
    }

    /// <summary>
    /// Represents the background filling properties of the chart
    /// </summary>
    public ListLabelDomPropertyGradient Gradient
    {
      get
      {
        return (new ListLabelDomPropertyGradient(this.GetObject("Gradient")));
      }
    }

    public ListLabelDomPropertyCategoryAxisPie XAxis
    {
      get
      {
        return (new ListLabelDomPropertyCategoryAxisPie(this.GetObject("XAxis")));
      }
    }

    public ListLabelDomPropertyValueAxisPie2D YAxis
    {
      get
      {
        // YAxis is not read from a "YAxis" key: the code wraps the "YAxes" object as an array and
        // returns its element at index 0.
        return (new ListLabelDomPropertyValueAxisPie2DArray(this.GetObject("YAxes")))[0];
      }
    }

    public string ShowSeparatorLines
    {
      get
      {
        return GetProperty("ShowSeparatorLines");
      }
      set
      {
        SetProperty("ShowSeparatorLines", value);
      }
    }

    public string ZRotation
    {
      get
      {
        return GetProperty("ZRotation");
      }
      set
      {
        SetProperty("ZRotation", value);
      }
    }
  }
}
