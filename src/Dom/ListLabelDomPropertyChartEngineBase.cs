namespace evrilix.ListLabel14.Dom
{
  /// <summary>
  /// Base of the chart engines. The engine settings ChartType, DataMode and Flat select the kind of chart;
  /// the derived classes (e.g. <see cref="ListLabelDomPropertyChartEnginePie2D">ListLabelDomPropertyChartEnginePie2D</see>)
  /// write them when they are created on an engine and give access to the kind's own properties.
  /// </summary>
  public class ListLabelDomPropertyChartEngineBase : ListLabelDomItem
  {
    internal ListLabelDomPropertyChartEngineBase(ListLabelDomItem item) : base(item.Parent, item.Handle) { }

    /// <summary>
    /// Each setting is written only if it differs, so an engine already of this kind is left
    /// untouched.
    /// </summary>
    internal ListLabelDomPropertyChartEngineBase(string chartType, string dataMode, string flat, ListLabelDomItem item)
        : base(item.Parent, item.Handle)
    {
      if (this.ChartType != chartType)
        this.ChartType = chartType;
      if (this.DataMode != dataMode)
        this.DataMode = dataMode;
      if (this.Flat != flat)
        this.Flat = flat;
    }

    /// <summary>List label project property ChartType. Kind of chart: "0" pie, "1" bar, "2" line.</summary>
    internal string ChartType
    {
      get { return GetProperty("ChartType"); }
      set { SetProperty("ChartType", value); }
    }

    /// <summary>List label project property DataMode. Arrangement of the data rows (simple, multi-row, clustered, stacked, relative).</summary>
    internal string DataMode
    {
      get { return GetProperty("DataMode"); }
      set { SetProperty("DataMode", value); }
    }

    /// <summary>List label project property Flat. "True" for a two-dimensional chart.</summary>
    internal string Flat
    {
      get { return GetProperty("Flat"); }
      set { SetProperty("Flat", value); }
    }

    /// <summary>
    /// Copies the chart engine of the source: its kind first, then the properties of that kind.
    /// </summary>
    public override void CopyFrom(ListLabelDomItem source)
    {
      // Only chart engines can be copied; other sources throw before anything is changed.
      ListLabelDomPropertyChartEngineBase sourceEngine = source as ListLabelDomPropertyChartEngineBase;
      if (sourceEngine == null)
        throw new LL_InvalidOperation_Exception("CopyFrom can only be used with equal types.");

      // If the wrapper classes differ, the source's kind is written first, so this engine becomes
      // of the source's kind.
      if (!ListLabelDomHelper.ObjectsAreOfEqualType(this, source))
      {
        this.ChartType = sourceEngine.ChartType;
        this.DataMode = sourceEngine.DataMode;
        this.Flat = sourceEngine.Flat;
        // Re-wraps this engine after the kind change, so the wrapper's class follows the new
        // settings.
        ListLabelDomPropertyChartEngineBase typedEngine = ListLabelDomHelper.SafeChartEngineCast(new ListLabelDomPropertyChartEngineBase(this));
        if (ListLabelDomHelper.ObjectsAreOfEqualType(typedEngine, source))
        {
          // The copy is handed to the wrapper of the matching class, which then takes the
          // same-type path below.
          typedEngine.CopyFrom(source);
          return;
        }
        // If the throw happens here, the kind settings have already been written.
        throw new LL_InvalidOperation_Exception("CopyFrom can only be used with equal types.");
      }
      // Types match, so the base copies the properties.
      base.CopyFrom(source);
    }
  }

  /// <summary>
  /// Definition of a chart: its engine.
  /// </summary>
  public class ListLabelDomPropertyChartDefinition : ListLabelDomItem
  {
    internal ListLabelDomPropertyChartDefinition(ListLabelDomItem item) : base(item.Parent, item.Handle) { }

    /// <summary>
    /// The chart engine, as the class of its kind (e.g. <see cref="ListLabelDomPropertyChartEngineLineSimple">ListLabelDomPropertyChartEngineLineSimple</see>).
    /// </summary>
    public ListLabelDomPropertyChartEngineBase ChartEngine
    {
      get
      {
        // A new wrapper on every access, cast to the class of the engine's current kind.
        return ListLabelDomHelper.SafeChartEngineCast(new ListLabelDomPropertyChartEngineBase(this.GetObject("ChartEngine")));
      }
    }
  }
}
