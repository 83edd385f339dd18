using System;
using System.Linq;

namespace evrilix.ListLabel14.Dom
{
    /// <summary>
    /// This class represents the Barcode object.
    /// </summary>
    public class ListLabelDomObjectBarcode : ListLabelDomObjectBase
    {
        /// <summary>
        /// Create a new object at index <c>Count</c> (e.g. append)
        /// </summary>
        /// <param name="objectCollection">Matching object collection which will hold this item</param>
        public ListLabelDomObjectBarcode(ListLabelDomCollectionObjectBases objectCollection) : this(objectCollection, objectCollection.Count) { }


        /// <summary>
        /// Create new object at specified index
        /// </summary>
        /// <param name="objectCollection">Matching object collection which will hold this item</param>
        /// <param name="index">Index where this object will be inserted</param>
        public ListLabelDomObjectBarcode(ListLabelDomCollectionObjectBases objectCollection, int index) : base("Barcode", objectCollection, index) { }

        /// <summary>
        /// Wraps an item that already exists under the "Barcode" type and does not insert anything
        /// into a collection.
        /// </summary>
        internal ListLabelDomObjectBarcode(ListLabelDomItem item) : base("Barcode", item) { }

        #region Extensions
        /// <summary>
        /// Not implemented
        /// </summary>
        public string BarRatio
        {
            get
            {
                // The value passes through as the raw property string; nothing is parsed or
                // validated here.
                return GetProperty("BarRatio");
            }
            set
            {
                SetProperty("BarRatio", value);
            }
        }

        /// <summary>
        /// Color of bars
        /// </summary>
        public string BarColor
        {
            get
            {
                // BarColor is read and written as a string exactly as the property holds it.
                return GetProperty("BarColor");
            }
            set
            {
                SetProperty("BarColor", value);
            }
        }

        #endregion

        /// <summary>
        /// Allows config of UPC Supplements 2/5 settings.
        /// </summary>
        public ListLabelDomPropertyFixedBarOptions FixedBarOptions
        {
            // ListLabel & Designer DOM do not use [], but ()
            get
            {
                // Each read builds a new wrapper over the "FixedBarOptions" sub-object, so two
                // reads give two distinct wrapper instances.
                return new ListLabelDomPropertyFixedBarOptions(GetObject("FixedBarOptions"));
            }
        }

        /// <summary>
        /// Defines barcode rotation
        /// </summary>
        public string Direction
        {
            get
            {
                // Rotation is kept as a string; no range or enum is checked on either read or
                // write.
                return GetProperty("Direction");
            }
            set
            {
                SetProperty("Direction", value);
            }
        }

        /// <summary>
        /// Allows access to barcode caption settings
        /// </summary>
        public ListLabelDomPropertyFontExt Font
        {
            get
            {
                // A new font wrapper is created on every access and nothing is cached.
                return new ListLabelDomPropertyFontExt(GetObject("Font"));
            }
        }

        /// <summary>
        /// Contains access to all frame & border related properties
        /// </summary>
        public ListLabelDomPropertyFrame Frame
        {
            get
            {
                // ListLabel & Designer DOM do not use [], but ()
                return new ListLabelDomPropertyFrame(GetObject("Frame"));
            }
        }

        /// <summary>
        /// Allows access to barcode content settings
        /// </summary>
        public ListLabelDomPropertyBarcodeSource Source
        {
            // ListLabel & Designer DOM do not use [], but ()
            get
            {
                // The content settings come from the "Source" sub-object, wrapped again on each
                // read.
                return new ListLabelDomPropertyBarcodeSource(GetObject("Source"));
            }
        }

        /// <summary>
        /// Enable optimal barcode size (deactivates width and height settings of the object, EAN-13 is adjusted if too small)
        /// </summary>
        public string UseDefSize
        {
            get
            {
                // UseDefSize is read and written as a string.
                return GetProperty("UseDefSize");
            }
            set
            {
                SetProperty("UseDefSize", value);
            }
        }

        /// <summary>
        /// Print with human readable text (may not be available with all barcode formats)
        /// </summary>
        public string WithText
        {
            get
            {
                // WithText is stored as a string, so availability per barcode format is not
                // checked here.
                return GetProperty("WithText");
            }
            set
            {
                SetProperty("WithText", value);
            }
        }

        /// <summary>
        /// Render with graphics or text renderer on export to paginated / Doc output
        /// </summary>
        public string ExportAsPicture
        {
            get
            {
                return GetProperty("ExportAsPicture");
            }
            set
            {
                SetProperty("ExportAsPicture", value);
            }
        }
    }
}
