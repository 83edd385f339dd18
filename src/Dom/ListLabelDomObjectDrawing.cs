using System;
namespace evrilix.ListLabel14.Dom
{

    /// <summary>
    /// This class represents the Drawing object.
    /// </summary>
    public class ListLabelDomObjectDrawing : ListLabelDomObjectBase
    {
        /// <summary>
        /// Create a new object at index <c>Count</c> (e.g. append)
        /// </summary>
        /// <param name="objectCollection">Matching object collection which will hold this item</param>
        public ListLabelDomObjectDrawing(ListLabelDomCollectionObjectBases objectCollection) : this(objectCollection, objectCollection.Count) { }


        /// <summary>
        /// Create new object at specified index
        /// </summary>
        /// <param name="objectCollection">Matching object collection which will hold this item</param>
        /// <param name="index">Index where this object will be inserted</param>
        public ListLabelDomObjectDrawing(ListLabelDomCollectionObjectBases objectCollection, int index) : base("Drawing", objectCollection, index) { }

        /// <summary>
        /// Wraps an existing "Drawing" item without inserting it into a collection.
        /// </summary>
        internal ListLabelDomObjectDrawing(ListLabelDomItem item) : base("Drawing", item) { }

        
        /// <summary>
        /// Contains access to all frame & border related properties
        /// </summary>
        public ListLabelDomPropertyFrame Frame
        {
            // ListLabel & Designer DOM do not use [], but ()
            get
            {
                // A fresh frame wrapper is built on every read.
                return new ListLabelDomPropertyFrame(GetObject("Frame"));
            }
        }

        /// <summary>
        /// Contains access to drawing configuration and contents
        /// </summary>
        public ListLabelDomPropertyDrawingContents Source
        {
            // ListLabel & Designer DOM do not use [], but ()
            get
            {
                // Drawing configuration lives in the "Source" sub-object and is rewrapped on each
                // access.
                return new ListLabelDomPropertyDrawingContents(GetObject("Source"));
            }
        }


    }
}
