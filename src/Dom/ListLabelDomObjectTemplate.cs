using System;
namespace evrilix.ListLabel14.Dom
{

    /// <summary>
    /// This class represents the Template object: a placeholder that shows a page of another project file.
    /// </summary>
    public class ListLabelDomObjectTemplate : ListLabelDomObjectBase
    {
        /// <summary>
        /// Create a new object at index <c>Count</c> (e.g. append)
        /// </summary>
        /// <param name="objectCollection">Matching object collection which will hold this item</param>
        public ListLabelDomObjectTemplate(ListLabelDomCollectionObjectBases objectCollection) : this(objectCollection, objectCollection.Count) { }


        /// <summary>
        /// Create new object at specified index
        /// </summary>
        /// <param name="objectCollection">Matching object collection which will hold this item</param>
        /// <param name="index">Index where this object will be inserted</param>
        public ListLabelDomObjectTemplate(ListLabelDomCollectionObjectBases objectCollection, int index) : base("Template", objectCollection, index) { }

        /// <summary>
        /// Wraps an existing DOM item; the public constructors insert a new one instead.
        /// </summary>
        internal ListLabelDomObjectTemplate(ListLabelDomItem item) : base("Template", item) { }

        /// <summary>
        /// Project file whose page is shown
        /// </summary>
        public string FileName
        {
            get
            {
                // The path is stored as given; nothing here checks that the file exists.
                return GetProperty("FileName");
            }
            set
            {
                SetProperty("FileName", value);
            }
        }
    }
}
