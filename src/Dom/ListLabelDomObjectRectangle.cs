using System;

namespace evrilix.ListLabel14.Dom
{
    /// <summary>
    /// This class represents the Rectangle object.
    /// </summary>
    public class ListLabelDomObjectRectangle : ListLabelDomObjectBase
    {
        /// <summary>
        /// Create a new object at index <c>Count</c> (e.g. append)
        /// </summary>
        /// <param name="objectCollection">Matching object collection which will hold this item</param>
        public ListLabelDomObjectRectangle(ListLabelDomCollectionObjectBases objectCollection) : this(objectCollection, objectCollection.Count) { }


        /// <summary>
        /// Create new object at specified index
        /// </summary>
        /// <param name="objectCollection">Matching object collection which will hold this item</param>
        /// <param name="index">Index where this object will be inserted</param>
        public ListLabelDomObjectRectangle(ListLabelDomCollectionObjectBases objectCollection, int index) : base("Rectangle", objectCollection, index) { }

        /// <summary>
        /// Wraps an existing "Rectangle" item and does not touch any collection.
        /// </summary>
        internal ListLabelDomObjectRectangle(ListLabelDomItem item) : base("Rectangle", item) { }

        #region extensions
        /// <summary>
        /// Defines rounding of the rectangle
        /// </summary>
        public string Rounding
        {
            get
            {
                // Rounding is stored as an unparsed string.
                return GetProperty("Rounding");
            }
            set
            {
                SetProperty("Rounding", value);
            }
        }

        #endregion

        /// <summary>
        /// Defines filling of rectangle. For rounded corners filling color 2 will be used,
        /// even if only standard filling is defined (to ensure correct drawing)
        /// </summary>
        public ListLabelDomPropertyFillingExt Filling
        {
            // ListLabel & Designer DOM do not use [], but ()
            get
            {
                // Rectangles use the extended filling wrapper, created per read.
                return new ListLabelDomPropertyFillingExt(GetObject("Filling"));
            }
        }

        /// <summary>
        /// Contains access to all frame & border related properties
        /// </summary>
        public ListLabelDomPropertyRectangleFrame Frame
        {
            // ListLabel & Designer DOM do not use [], but ()
            get
            {
                // A new rectangle frame wrapper is built on every access.
                return new ListLabelDomPropertyRectangleFrame(GetObject("Frame"));
            }
        }

        /// <summary>
        /// Contains access to color and offset of the rectangles shadow
        /// </summary>
        public ListLabelDomPropertyShadow Shadow
        {
            // ListLabel & Designer DOM do not use [], but ()
            get
            {
                // Shadow color and offset come from the "Shadow" sub-object and are rewrapped each
                // time.
                return new ListLabelDomPropertyShadow(GetObject("Shadow"));
            }
        }

        /// <summary>
        /// Render with graphics or text renderer on export to paginated / Doc output
        /// </summary>
        public string ExportAsPicture
        {
            get
            {
                // ExportAsPicture is a string property.
                return GetProperty("ExportAsPicture");
            }
            set
            {
                SetProperty("ExportAsPicture", value);
            }
        }
    }
}
