using System.CodeDom;
using System.Drawing;

namespace evrilix.ListLabel14.Dom
{
    /// <summary>
    /// An artifical class used for compatibility with previous versions of the report. It will be removed in one of the next versions.
    /// </summary>
    public class ListLabelDomPropertyShadow : ListLabelDomItem
    {
        /// <summary>
        /// Shares Parent and Handle with the given item, so writes here change that item's
        /// underlying object.
        /// </summary>
        internal ListLabelDomPropertyShadow(ListLabelDomItem item) : base(item.Parent, item.Handle) { }

        /// <summary>
        /// Retrieves/sets the style of the shadow.  
        /// </summary>
        public string Style
        {
            // All four shadow values are passed through as raw strings. Nothing is parsed or
            // checked here, and each read fetches the current value again.
            get { return GetProperty("Style"); }
            set { SetProperty("Style", value); }
        }

        /// <summary>
        /// Retrieves/sets the pattern used for display of the shadow.
        /// </summary>
        public string Pattern
        {
            get { return GetProperty("Pattern"); }
            set { SetProperty("Pattern", value); }
        }
            
        /// <summary>
        /// Color of the shadow.
        /// </summary>
        public string Color
        {
            get { return GetProperty("Color"); }
            set { SetProperty("Color", value); }
        }

        /// <summary>
        /// Retrieves/sets the width of the shadow.
        /// </summary>
        public string Width
        {
            get { return GetProperty("Width"); }
            set { SetProperty("Width", value); }
        }
    }
}
