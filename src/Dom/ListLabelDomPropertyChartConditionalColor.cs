namespace evrilix.ListLabel14.Dom
{
    /// <summary>
    /// A conditional color of a chart: data points for which the condition is true are drawn in the color.
    /// </summary>
    public class ListLabelDomPropertyChartConditionalColor : ListLabelDomItem
    {
        internal ListLabelDomPropertyChartConditionalColor(ListLabelDomItem item) : base(item.Parent, item.Handle) { }

        /// <summary>
        /// Creates a new conditional color and appends it to the end of the collection
        /// </summary>
        /// <param name="colorCollection">The collection the new color is added to</param>
        public ListLabelDomPropertyChartConditionalColor(ListLabelDomCollectionChartConditionalColors colorCollection) : this(colorCollection, colorCollection.Count) { }

        /// <summary>
        /// Creates a new conditional color and inserts it at the desired position of the collection
        /// </summary>
        /// <param name="colorCollection">The collection the new color is added to</param>
        /// <param name="index">The index in the collection where the new color is inserted</param>
        public ListLabelDomPropertyChartConditionalColor(ListLabelDomCollectionChartConditionalColors colorCollection, int index) : this(colorCollection.NewItem(index, ""))
        {
            colorCollection.Insert(index, this);
        }

        /// <summary>List label project property Condition. Condition for the data point.</summary>
        public string Condition
        {
            get { return GetProperty("Condition"); }
            set { SetProperty("Condition", value); }
        }

        /// <summary>List label project property Color. Color of the data points that meet the condition.</summary>
        public string Color
        {
            get { return GetProperty("Color"); }
            set { SetProperty("Color", value); }
        }
    }
}
