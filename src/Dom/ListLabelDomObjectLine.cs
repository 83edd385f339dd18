using System;

namespace evrilix.ListLabel14.Dom
{

    /// <summary>
    /// This class represents the Line object.
    /// </summary>
    public class ListLabelDomObjectLine : ListLabelDomObjectBase
    {
        /// <summary>
        /// Create a new object at index <c>Count</c> (e.g. append)
        /// </summary>
        /// <param name="objectCollection">Matching object collection which will hold this item</param>
        public ListLabelDomObjectLine(ListLabelDomCollectionObjectBases objectCollection) : this(objectCollection, objectCollection.Count) { }


        /// <summary>
        /// Create new object at specified index
        /// </summary>
        /// <param name="objectCollection">Matching object collection which will hold this item</param>
        /// <param name="index">Index where this object will be inserted</param>
        public ListLabelDomObjectLine(ListLabelDomCollectionObjectBases objectCollection, int index) : base("Line", objectCollection, index) { }

        /// <summary>
        /// Wraps an existing "Line" item without inserting it.
        /// </summary>
        internal ListLabelDomObjectLine(ListLabelDomItem item) : base("Line", item) { }

        #region extensions

        /// <summary>
        /// Drawing color of the Line
        /// </summary>
        public string Color
        {
            get
            {
                // Color is read and written as a raw string.
                return GetProperty("Color");
            }
            set
            {
                SetProperty("Color", value);
            }
        }
        /// <summary>
        /// Defines if line is drawn normal, from topleft to bottomright, 
        /// from left to right or from top to bottom
        /// </summary>
        public string LineDirection
        {
            get
            {
                // The direction is kept as a string, and the allowed values are not checked.
                return GetProperty("LineDirection");
            }
            set
            {
                SetProperty("LineDirection", value);
            }
        }
        /// <summary>
        /// Defines drawing of the Line as single, double, dotted or dashed
        /// </summary>
        public string LineType
        {
            get
            {
                // LineType is passed through as text.
                return GetProperty("LineType");
            }
            set
            {
                SetProperty("LineType", value);
            }
        }
        /// <summary>
        /// Defines width of the line – graphically displayed width depends on Y scaling
        /// </summary>
        public string Width
        {
            get
            {
                // Width is a string, so no unit or number conversion happens here.
                return GetProperty("Width");
            }
            set
            {
                SetProperty("Width", value);
            }
        }
        /// <summary>
        /// Contains access to all frame & border related properties
        /// </summary>
        public ListLabelDomPropertyFrame Frame
        {
            // ListLabel & Designer DOM do not use [], but ()
            get
            {
                // Lines use the plain frame wrapper, built new each time.
                return new ListLabelDomPropertyFrame(GetObject("Frame"));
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
        #endregion
    }
}
