/*
 * Exposes the settings of one chart engine item as typed members. The public constructor takes an
 * existing engine item and fixes chartType "1", dataMode "2" and flat "False" before everything
 * reaches the base class. The other bar engine classes here pass the same chartType and flat but a
 * different dataMode. Axes, filling and the secondary value axis come back as new wrappers around
 * GetObject results on every read. Color mode, isotropy, perspective, lighting, rotation and
 * orientation are strings passed unchanged through GetProperty and SetProperty.
 */
namespace evrilix.ListLabel14.Dom
{
  public class ListLabelDomPropertyChartEngineBar3DClustered : ListLabelDomPropertyChartEngineBase
  {
    /// <summary>
    /// The literal strings are fixed here; the internal constructor below accepts any chartType,
    /// dataMode and flat values for the same wrapper type.
    /// </summary>
    public ListLabelDomPropertyChartEngineBar3DClustered(ListLabelDomPropertyChartEngineBase item) : this("1", "2", "False", item) { }

    internal ListLabelDomPropertyChartEngineBar3DClustered(string chartType, string dataMode, string flat, ListLabelDomItem item)
        : base(chartType, dataMode, flat, item)
    {
    }

    public ListLabelDomPropertyValueAxisArray ZAxes
    {
      get
      {
        // ZAxes is an array wrapper of value axes, while XAxis and YAxis below each wrap a single
        // category axis object.
        return (new ListLabelDomPropertyValueAxisArray(this.GetObject("ZAxes")));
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

    public ListLabelDomPropertyChartSecondaryValueAxis SecondaryValueAxis
    {
      get
      {
        // Each access creates a fresh wrapper, so keeping the result and reusing it avoids
        // building a new one per read.
        return (new ListLabelDomPropertyChartSecondaryValueAxis(this.GetObject("SecondaryValueAxis")));
      }
    }

    public string ColorMode
    {
      get
      {
        // Uses the key "ColorMode" unchanged, whereas the pie engines map their ColorMode property
        // to the key "ColorModePie".
        return GetProperty("ColorMode");
      }
      set
      {
        SetProperty("ColorMode", value);
      }
    }

    public string Isotropic
    {
      get
      {
        return GetProperty("Isotropic");
      }
      set
      {
        SetProperty("Isotropic", value);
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

    public string XRotation
    {
      get
      {
        // Rotation values are kept as strings; no parsing or range check happens in this class.
        return GetProperty("XRotation");
      }
      set
      {
        SetProperty("XRotation", value);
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

    public string Orientation
    {
      get
      {
        return GetProperty("Orientation");
      }
      set
      {
        SetProperty("Orientation", value);
      }
    }
  }
}
