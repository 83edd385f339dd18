using System;
using System.CodeDom;

namespace evrilix.ListLabel14.Dom
{
    /// <summary>
    /// Used to access properties of paragraphs. 
    /// </summary>
    public class ListLabelDomPropertyParagraphWrapping : ListLabelDomItem
    {
        /// <summary>
        /// Shares Parent and Handle with the given item.
        /// </summary>
        internal ListLabelDomPropertyParagraphWrapping(ListLabelDomItem item) : base(item.Parent, item.Handle) { }

        /// <summary>
        /// Determines when a line wrap is performed (0=manual/1=auto).
        /// </summary>
        public string Line
        {
            // Stored as a string, so the setting is "0" or "1", not an integer.
            get { return GetProperty("Line"); }
            set { SetProperty("Line", value); }
        }

        /// <summary>
        /// Set to ‘Manual’, ‘Single’ or ‘After’ to control data driven page break after printing (see also <see cref="evrilix.ListLabel14.LL_WordWrappingMode">LL_WordWrappingMode</see>).
        /// </summary>
        public string Page
        {
            // Page and Force are independent properties. Setting one does not change the other.
            get { return GetProperty("Page"); }
            set { SetProperty("Page", value); }
        }

        /// <summary>
        /// Determines forced page break before printing of the paragraph (True/False).
        /// </summary>
        public string Force
        {
            get { return GetProperty("Force"); }
            set { SetProperty("Force", value); }
        }
    }
}
