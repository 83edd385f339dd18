using System;
namespace evrilix.ListLabel14.Dom
{

    /// <summary>
    /// This class represents the Chart object.
    /// </summary>
    public class ListLabelDomObjectChart : ListLabelDomObjectBase
    {
        /// <summary>
        /// Create a new object at index <c>Count</c> (e.g. append)
        /// </summary>
        /// <param name="chartType">Chart engine of the new chart</param>
        /// <param name="objectCollection">Matching object collection which will hold this item</param>
        public ListLabelDomObjectChart(LlChartType chartType, ListLabelDomCollectionObjectBases objectCollection) : this(chartType, objectCollection, objectCollection.Count) { }


        /// <summary>
        /// Create new object at specified index
        /// </summary>
        /// <param name="chartType">Chart engine of the new chart</param>
        /// <param name="objectCollection">Matching object collection which will hold this item</param>
        /// <param name="index">Index where this object will be inserted</param>
        public ListLabelDomObjectChart(LlChartType chartType, ListLabelDomCollectionObjectBases objectCollection, int index) : base("Chart", objectCollection, index)
        {
            // Runs after the base constructor has created the item, because Definition reads the
            // new item's "Definition" object; the chosen engine is applied only to newly created
            // charts.
            ListLabelDomHelper.AdjustChartDefinitionSettings(chartType, this.Definition);
        }

        /// <summary>
        /// Wraps an existing DOM item: nothing is inserted and the chart's engine settings stay as
        /// they are.
        /// </summary>
        internal ListLabelDomObjectChart(ListLabelDomItem item) : base("Chart", item) { }

        /// <summary>
        /// Definition of the chart (engine, axes, data rows)
        /// </summary>
        public ListLabelDomPropertyChartDefinition Definition
        {
            get
            {
                // A new wrapper on every access; nothing is cached here.
                return new ListLabelDomPropertyChartDefinition(GetObject("Definition"));
            }
        }

        /// <summary>
        /// Defines the data source path in the format 'TableName.SublistName'
        /// </summary>
        public string SourceTablePath
        {
            get
            {
                // Kept as a plain string in the 'TableName.SublistName' form; nothing here checks
                // it.
                return GetProperty("SourceTablePath");
            }
            set
            {
                SetProperty("SourceTablePath", value);
            }
        }
    }
}
