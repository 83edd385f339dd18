using System;
namespace evrilix.ListLabel14.Dom
{

    /// <summary>
    /// This class represents the Crosstab object.
    /// </summary>
    public class ListLabelDomObjectCrosstab : ListLabelDomObjectBase
    {
        /// <summary>
        /// Create a new object at index <c>Count</c> (e.g. append)
        /// </summary>
        /// <param name="objectCollection">Matching object collection which will hold this item</param>
        public ListLabelDomObjectCrosstab(ListLabelDomCollectionObjectBases objectCollection) : this(objectCollection, objectCollection.Count) { }


        /// <summary>
        /// Create new object at specified index
        /// </summary>
        /// <param name="objectCollection">Matching object collection which will hold this item</param>
        /// <param name="index">Index where this object will be inserted</param>
        public ListLabelDomObjectCrosstab(ListLabelDomCollectionObjectBases objectCollection, int index) : base("Crosstab", objectCollection, index) { }

        /// <summary>
        /// Wraps an existing DOM item; unlike the public constructors it inserts nothing into a
        /// collection.
        /// </summary>
        internal ListLabelDomObjectCrosstab(ListLabelDomItem item) : base("Crosstab", item) { }

        /// <summary>
        /// Definition of the crosstab (rows, columns, cells)
        /// </summary>
        public ListLabelDomPropertyCrosstabDefinition Definition
        {
            get
            {
                // A new wrapper is built on every access, so the returned object holds no state of
                // its own beyond the DOM item.
                return new ListLabelDomPropertyCrosstabDefinition(GetObject("Definition"));
            }
        }

        /// <summary>
        /// Defines the data source path in the format 'TableName.SublistName'
        /// </summary>
        public string SourceTablePath
        {
            get
            {
                return GetProperty("SourceTablePath");
            }
            set
            {
                SetProperty("SourceTablePath", value);
            }
        }
    }
}
