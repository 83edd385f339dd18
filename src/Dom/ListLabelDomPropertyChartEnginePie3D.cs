/*
 * Exposes the settings of a chart engine item as typed members. The public constructor fixes
 * chartType "0", dataMode "0" and flat "False" before calling the base class. Compared with Pie2D,
 * it adds XRotation and Perspective and uses 3D value axis wrapper types.
 */
namespace evrilix.ListLabel14.Dom
{
  public class ListLabelDomPropertyChartEnginePie3D : ListLabelDomPropertyChartEngineBase
  {
    /// <summary>
    /// Same chartType and dataMode as Pie2D; only flat differs, being "False" here.
    /// </summary>
    public ListLabelDomPropertyChartEnginePie3D(ListLabelDomPropertyChartEngineBase item) : this("0", "0", "False", item) { }

    internal ListLabelDomPropertyChartEnginePie3D(string chartType, string dataMode, string flat, ListLabelDomItem item)
        : base(chartType, dataMode, flat, item)
    {
    }

    public string ColorMode
    {
      get
      {
        // ColorMode is mapped to the key "ColorModePie", as in Pie2D.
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

    public ListLabelDomPropertyValueAxisPie3D YAxis
    {
      get
      {
        // Returns element 0 of the 3D value axis array built from "YAxes"; no "YAxis" key is read.
        return (new ListLabelDomPropertyValueAxisPie3DArray(this.GetObject("YAxes")))[0];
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

    /// <summary>
    /// XRotation and Perspective are not present on Pie2D; both are plain strings passed through
    /// unchanged.
    /// </summary>
    public string XRotation
    {
      get
      {
        return GetProperty("XRotation");
      }
      set
      {
        SetProperty("XRotation", value);
      }
    }

    public string Perspective
    {
      get
      {
        return GetProperty("Perspective");
      }
      set
      {
        SetProperty("Perspective", value);
      }
    }
  }
}
