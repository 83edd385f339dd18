using System;
namespace evrilix.ListLabel14.Dom
{

    /// <summary>
    /// This class represents the Ellipse object.
    /// </summary>
    public class ListLabelDomObjectEllipse : ListLabelDomObjectBase
    {
        /// <summary>
        /// Create a new object at index <c>Count</c> (e.g. append)
        /// </summary>
        /// <param name="objectCollection">Matching object collection which will hold this item</param>
        public ListLabelDomObjectEllipse(ListLabelDomCollectionObjectBases objectCollection) : this(objectCollection, objectCollection.Count) { }


        /// <summary>
        /// Create new object at specified index
        /// </summary>
        /// <param name="objectCollection">Matching object collection which will hold this item</param>
        /// <param name="index">Index where this object will be inserted</param>
        public ListLabelDomObjectEllipse(ListLabelDomCollectionObjectBases objectCollection, int index) : base("Ellipse", objectCollection, index) { }

        /// <summary>
        /// Wraps an existing "Ellipse" item and adds nothing to any collection.
        /// </summary>
        internal ListLabelDomObjectEllipse(ListLabelDomItem item) : base("Ellipse", item) { }

        #region extensions
        /// <summary>
        /// Optionally lock one vertical and one horizontal size to stay circular
        /// </summary>
        /// <remarks>Vertical and horizontal limits are defined by current object position size.</remarks>
        public string Circle
        {
            get
            {
                // Circle is a plain string property, so the position size is not adjusted here.
                return GetProperty("Circle");
            }
            set
            {
                SetProperty("Circle", value);
            }
        }
        #endregion

        /// <summary>
        /// Defines filling of ellipse
        /// </summary>
        public ListLabelDomPropertyFillingExt Filling
        {
            // ListLabel & Designer DOM do not use [], but ()
            get
            {
                // Uses the extended filling wrapper, built new on every read.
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
                // Ellipses take the rectangle frame wrapper, not the plain frame.
                return new ListLabelDomPropertyRectangleFrame(GetObject("Frame"));
            }
        }

        /// <summary>
        /// Render with graphics or text renderer on export to paginated / Doc output
        /// </summary>
        public string ExportAsPicture
        {
            get
            {
                // ExportAsPicture is stored as a string.
                return GetProperty("ExportAsPicture");
            }
            set
            {
                SetProperty("ExportAsPicture", value);
            }
        }
    }
}
