using System;
using System.CodeDom;

namespace evrilix.ListLabel14.Dom
{
    /// <summary>
    /// Used to retrieve or set fixed width and alignment properties. 
    /// </summary>
    public class ListLabelDomPropertyFixedBarOptions : ListLabelDomItem
    {
        /// <summary>
        /// Wraps an existing DOM item; values are stored as strings.
        /// </summary>
        internal ListLabelDomPropertyFixedBarOptions(ListLabelDomItem item) : base(item.Parent, item.Handle) { }

        /// <summary>
        /// Fixed bar width in virtual twips.
        /// </summary>
        public string Width
        {
            get { return GetProperty("Width"); }
            set { SetProperty("Width", value); }
        }

        /// <summary>
        /// Available alignment modes are: ‘Left’, ‘Center’, ‘Right’ or ‘Full’.
        /// </summary>
        public string Alignment
        {
            get { return GetProperty("Alignment"); }
            set { SetProperty("Alignment", value); }
        }
    }

    /// <summary>
    /// Used to retrieve or set barcode source options.    
    /// </summary>
    public class ListLabelDomPropertyBarcodeSource : ListLabelDomItem
    {
        /// <summary>
        /// Wraps an existing DOM item; which of Formula, Variable or Text is used depends on Mode.
        /// </summary>
        internal ListLabelDomPropertyBarcodeSource(ListLabelDomItem item) : base(item.Parent, item.Handle) { }

        /// <summary>
        /// Used for ‘formula’ mode, this property contains the expression that returns the current barcode value. 
        /// </summary>
        public string Formula
        {
            get { return GetProperty("Formula"); }
            set { SetProperty("Formula", value); }
        }

        /// <summary>
        /// Set this to ‘Formula’ for ‘formula mode’ (the ‘Formula’ property specifies the formula string, ‘Variable’ for variable mode, or ‘Text’ for explicit text input.
        /// </summary>
        public string Mode
        {
            get { return GetProperty("Mode"); }
            set { SetProperty("Mode", value); }
        }

        /// <summary>
        /// Used for explicit input mode (if the ‘Mode’ property is set to ‘Text’). Enter the text which will be used as barcode value. 
        /// </summary>
        public string Text
        {
            get { return GetProperty("Text"); }
            set { SetProperty("Text", value); }
        }

        /// <summary>
        /// Describes the desired bar code type. Refer to <see cref="evrilix.ListLabel14.LlBarcodeType"> LlBarcodeType</see> for a list with supported bar type descriptors.
        /// </summary>
        public LlBarcodeType BarcodeType
        {
            // The stored number is relative to LlConst.LL_BARCODE, so the getter adds it back: a
            // stored "n" gives the enum value n + LL_BARCODE. int.Parse throws on an empty or
            // non-numeric value. Enum.Parse also accepts a number that matches no named member.
            get { return (LlBarcodeType)Enum.Parse(typeof(LlBarcodeType), string.Format("{0}", int.Parse(GetProperty("BarcodeType")) + LlConst.LL_BARCODE)); }
            // The reverse of the getter: the offset is subtracted before storing, so a value set
            // and read again round-trips.
            set { SetProperty("BarcodeType", string.Format("{0}", (int)(value) - LlConst.LL_BARCODE)); }
        }

        /// <summary>
        /// Used for ‘Variable’ mode, this property contains the expression that returns the current barcode value. 
        /// </summary>
        public string Variable
        {
            get { return GetProperty("Variable"); }
            set { SetProperty("Variable", value); }
        }
    }
}
