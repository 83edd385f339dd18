using System.CodeDom;

namespace evrilix.ListLabel14.Dom
{
    /// <summary>
    /// Used to retrieve or set wrapping properties for data fields. 
    /// </summary>
    public class ListLabelDomPropertyFieldWrapping : ListLabelDomItem
    {
        /// <summary>
        /// Shares Parent and Handle with the given item. The values listed in the summaries, such
        /// as 0/1 for Line, are not checked here.
        /// </summary>
        internal ListLabelDomPropertyFieldWrapping(ListLabelDomItem item) : base(item.Parent, item.Handle) { }

        /// <summary>
        /// Gets or sets a value that indicates when a word wrap should be performed (0=manual, 1=automatic).
        /// </summary>
        public string Line
        {
            // Stored as a string, so the setting is "0" or "1", not an integer.
            get { return GetProperty("Line"); }
            set { SetProperty("Line", value); }
        }

        /// <summary>
        /// Gets or sets a value that indicates if text wrapping should be performed on the next page or continue horizontally by the current page.
        /// </summary>
        public string Force
        {
            get { return GetProperty("Force"); }
            set { SetProperty("Force", value); }
        }

        /// <summary>
        /// Gets or sets the flow direction used to continue a textflow started in another frame. If the flow direction is ‘SameFrame’, an object may contain several paragraphs, which will be wrapped horizontally. If the flow direction is ‘LeftToRight’ or ‘RightToLeft’, content wrapped in an object will be continued in another object, which is defined via the ‘FlowWith’ property.
        /// </summary>
        public string FlowControl
        {
            // The flow direction string is passed through unchanged. Any link to another object
            // through 'FlowWith' is not set from here.
            get { return GetProperty("FlowControl"); }
            set { SetProperty("FlowControl", value); }
        }

    }
}
