namespace evrilix.ListLabel14.Dom
{
    /// <summary>
    /// Chart engine of a new chart object, chart field or chart sub-item.
    /// </summary>
    public enum LlChartType
    {
        /// <summary>Flat pie chart.</summary>
        Pie2D,
        /// <summary>Pie chart in perspective.</summary>
        Pie3D,
        /// <summary>Bar chart, clustered bars.</summary>
        Bar3DClustered,
        /// <summary>Bar chart, one row per series.</summary>
        Bar3DMultiRow,
        /// <summary>Bar chart, stacked bars.</summary>
        Bar3DStacked,
        /// <summary>Bar chart, stacked bars relative to 100%.</summary>
        Bar3DStackedRelative,
        /// <summary>Line chart, one line.</summary>
        LineSimple,
        /// <summary>Line chart, one row per series.</summary>
        LineMultiRow,
        /// <summary>Line chart, stacked lines.</summary>
        LineStacked,
        /// <summary>Line chart, stacked lines relative to 100%.</summary>
        LineStackedRelative,
    }
}
