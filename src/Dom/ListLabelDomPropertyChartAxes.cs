namespace evrilix.ListLabel14.Dom
{
  /// <summary>
  /// Base of the chart axes: the formula that gives the axis' values and the axis title.
  /// </summary>
  public class ListLabelDomPropertyChartAxisBase : ListLabelDomItem
  {
    /// <summary>
    /// Wraps an existing DOM item; the derived axis classes use the same handle and add only
    /// properties.
    /// </summary>
    internal ListLabelDomPropertyChartAxisBase(ListLabelDomItem item) : base(item.Parent, item.Handle) { }

    /// <summary>List label project property Coordinate. Formula of the axis' values (categories or values).</summary>
    public string Coordinate
    {
      get
      {
        return GetProperty("Coordinate");
      }
      set
      {
        SetProperty("Coordinate", value);
      }
    }

    /// <summary>List label project property Title. Title of the axis.</summary>
    public string Title
    {
      get
      {
        return GetProperty("Title");
      }
      set
      {
        SetProperty("Title", value);
      }
    }
  }

  /// <summary>
  /// Category axis of a bar or line chart: the categories the data is grouped by.
  /// </summary>
  public class ListLabelDomPropertyCategoryAxis : ListLabelDomPropertyChartAxisBase
  {
    /// <summary>
    /// Adds SortOrder to the base axis; the pie category axis inherits it.
    /// </summary>
    internal ListLabelDomPropertyCategoryAxis(ListLabelDomItem item) : base(item) { }

    /// <summary>List label project property SortOrder. Sort order of the categories.</summary>
    public string SortOrder
    {
      get
      {
        return GetProperty("SortOrder");
      }
      set
      {
        SetProperty("SortOrder", value);
      }
    }
  }

  /// <summary>
  /// Category axis of a pie chart: the categories that make the segments.
  /// </summary>
  public class ListLabelDomPropertyCategoryAxisPie : ListLabelDomPropertyCategoryAxis
  {
    /// <summary>
    /// Has SortOrder as well, since it derives from the bar and line category axis.
    /// </summary>
    internal ListLabelDomPropertyCategoryAxisPie(ListLabelDomItem item) : base(item) { }

    /// <summary>List label project property MaxSegmentCount. Number of segments before the rest is shown as one.</summary>
    public string MaxSegmentCount
    {
      get
      {
        return GetProperty("MaxSegmentCount");
      }
      set
      {
        SetProperty("MaxSegmentCount", value);
      }
    }
  }

  /// <summary>
  /// Value axis of a chart: the value formula, its data rows and conditional colors.
  /// </summary>
  public class ListLabelDomPropertyValueAxis : ListLabelDomPropertyChartAxisBase
  {
    /// <summary>
    /// Base of the pie value axes; ChartRows and ConditionalColors are available on all of them.
    /// </summary>
    internal ListLabelDomPropertyValueAxis(ListLabelDomItem item) : base(item) { }

    /// <summary>The data rows of this axis.</summary>
    public ListLabelDomCollectionChartRows ChartRows
    {
      get
      {
        // A new collection wrapper on every access; nothing is cached.
        return new ListLabelDomCollectionChartRows(this.GetObject("ChartRows"));
      }
    }

    /// <summary>The conditional colors of this axis.</summary>
    public ListLabelDomCollectionChartConditionalColors ConditionalColors
    {
      get
      {
        // A new collection wrapper on every access; nothing is cached.
        return new ListLabelDomCollectionChartConditionalColors(this.GetObject("ConditionalColors"));
      }
    }
  }

  /// <summary>
  /// Value axis of a flat pie chart.
  /// </summary>
  public class ListLabelDomPropertyValueAxisPie2D : ListLabelDomPropertyValueAxis
  {
    /// <summary>
    /// Adds Explosion; the perspective pie axis inherits it together with Thickness.
    /// </summary>
    internal ListLabelDomPropertyValueAxisPie2D(ListLabelDomItem item) : base(item) { }

    /// <summary>List label project property Explosion. Distance of pulled-out segments in percent.</summary>
    public string Explosion
    {
      get
      {
        return GetProperty("Explosion");
      }
      set
      {
        SetProperty("Explosion", value);
      }
    }
  }

  /// <summary>
  /// Value axis of a pie chart in perspective.
  /// </summary>
  public class ListLabelDomPropertyValueAxisPie3D : ListLabelDomPropertyValueAxisPie2D
  {
    /// <summary>
    /// Has Explosion too, since it derives from the flat pie value axis.
    /// </summary>
    internal ListLabelDomPropertyValueAxisPie3D(ListLabelDomItem item) : base(item) { }

    /// <summary>List label project property Thickness. Height of the pie in percent of its diameter.</summary>
    public string Thickness
    {
      get
      {
        return GetProperty("Thickness");
      }
      set
      {
        SetProperty("Thickness", value);
      }
    }
  }

  /// <summary>
  /// The value axes of a chart ("YAxes", "ZAxes"), by position.
  /// </summary>
  public class ListLabelDomPropertyValueAxisArray : ListLabelDomItem
  {
    /// <summary>
    /// Wraps an existing DOM item that holds the axes as its children.
    /// </summary>
    internal ListLabelDomPropertyValueAxisArray(ListLabelDomItem item) : base(item.Parent, item.Handle) { }

    /// <summary>Number of value axes.</summary>
    public int Count
    {
      get
      {
        // The number of child items of the wrapped DOM item.
        return this.ItemCount;
      }
    }

    /// <summary>The value axis at the given position.</summary>
    public new ListLabelDomPropertyValueAxis this[int index]
    {
      get
      {
        // 'new' hides the item indexer of ListLabelDomItem; each access wraps the child in a new
        // value axis object. The index is not checked here.
        return new ListLabelDomPropertyValueAxis(base[index]);
      }
    }
  }

  /// <summary>
  /// The value axes of a flat pie chart, by position.
  /// </summary>
  public class ListLabelDomPropertyValueAxisPie2DArray : ListLabelDomPropertyValueAxisArray
  {
    internal ListLabelDomPropertyValueAxisPie2DArray(ListLabelDomItem item) : base(item) { }

    /// <summary>The value axis at the given position.</summary>
    public new ListLabelDomPropertyValueAxisPie2D this[int index]
    {
      get
      {
        // Hidden with 'new', not overridden: through a variable of the base array type, the base
        // indexer runs and returns the plain value axis class.
        return new ListLabelDomPropertyValueAxisPie2D(base[index]);
      }
    }
  }

  /// <summary>
  /// The value axes of a pie chart in perspective, by position.
  /// </summary>
  public class ListLabelDomPropertyValueAxisPie3DArray : ListLabelDomPropertyValueAxisArray
  {
    internal ListLabelDomPropertyValueAxisPie3DArray(ListLabelDomItem item) : base(item) { }

    /// <summary>The value axis at the given position.</summary>
    public new ListLabelDomPropertyValueAxisPie3D this[int index]
    {
      get
      {
        // Also 'new': the Pie3D class is only returned when the array is used through this type.
        return new ListLabelDomPropertyValueAxisPie3D(base[index]);
      }
    }
  }

  /// <summary>
  /// Secondary value axis of a bar or line chart (drawn on the right side).
  /// </summary>
  public class ListLabelDomPropertyChartSecondaryValueAxis : ListLabelDomItem
  {
    /// <summary>
    /// Wraps an existing DOM item; Visible is a string such as "True", not a bool.
    /// </summary>
    internal ListLabelDomPropertyChartSecondaryValueAxis(ListLabelDomItem item) : base(item.Parent, item.Handle) { }

    /// <summary>List label project property Visible. "True" to show the secondary axis.</summary>
    public string Visible
    {
      get
      {
        return GetProperty("Visible");
      }
      set
      {
        SetProperty("Visible", value);
      }
    }

    /// <summary>List label project property Title. Title of the axis.</summary>
    public string Title
    {
      get
      {
        return GetProperty("Title");
      }
      set
      {
        SetProperty("Title", value);
      }
    }
  }

  /// <summary>
  /// Label of a data row's values, drawn on the chart object.
  /// </summary>
  public class ListLabelDomPropertyChartLabelCoordinateOnObject : ListLabelDomItem
  {
    /// <summary>
    /// Wraps an existing DOM item; Visible and Contents are strings like the other project
    /// properties.
    /// </summary>
    internal ListLabelDomPropertyChartLabelCoordinateOnObject(ListLabelDomItem item) : base(item.Parent, item.Handle) { }

    /// <summary>List label project property Visible. "True" to show the labels.</summary>
    public string Visible
    {
      get
      {
        return GetProperty("Visible");
      }
      set
      {
        SetProperty("Visible", value);
      }
    }

    /// <summary>List label project property Contents. Formula of the label text.</summary>
    public string Contents
    {
      get
      {
        return GetProperty("Contents");
      }
      set
      {
        SetProperty("Contents", value);
      }
    }
  }
}
