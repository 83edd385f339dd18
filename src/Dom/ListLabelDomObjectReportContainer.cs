using System;
namespace evrilix.ListLabel14.Dom
{

    /// <summary>
    /// This class represents the Report Container object, which holds tables, charts and crosstabs
    /// (see <see cref="SubItems"/>).
    /// </summary>
    public class ListLabelDomObjectReportContainer : ListLabelDomObjectBase
    {
        /// <summary>
        /// Filled on first access to SubItems; later calls return the same instance.
        /// </summary>
        private ListLabelDomCollectionSubItemBases subItemCollection = null;

        /// <summary>
        /// Create a new object at index <c>Count</c> (e.g. append)
        /// </summary>
        /// <param name="objectCollection">Matching object collection which will hold this item</param>
        public ListLabelDomObjectReportContainer(ListLabelDomCollectionObjectBases objectCollection) : this(objectCollection, objectCollection.Count) { }


        /// <summary>
        /// Create new object at specified index
        /// </summary>
        /// <param name="objectCollection">Matching object collection which will hold this item</param>
        /// <param name="index">Index where this object will be inserted</param>
        public ListLabelDomObjectReportContainer(ListLabelDomCollectionObjectBases objectCollection, int index) : base("ReportContainer", objectCollection, index) { }

        /// <summary>
        /// Wraps an existing DOM item without inserting anything; the sub item cache starts empty
        /// here too.
        /// </summary>
        internal ListLabelDomObjectReportContainer(ListLabelDomItem item) : base("ReportContainer", item) { }

        /// <summary>
        /// The tables, charts and crosstabs of the container
        /// </summary>
        public ListLabelDomCollectionSubItemBases SubItems
        {
            get
            {
                // Created lazily and kept, so every caller shares one collection for this
                // container.
                if (this.subItemCollection == null)
                    this.subItemCollection = new ListLabelDomCollectionSubItemBases(GetObject("SubItems"));
                return this.subItemCollection;
            }
        }
    }
}
