using System.CodeDom;

namespace evrilix.ListLabel14.Dom
{
    /// <summary>
    /// Used to get access to the ruler lines (and their properties).
    /// </summary>
    public class ListLabelDomPropertyRulerGuides : ListLabelDomItem
    {
        internal ListLabelDomPropertyRulerGuides(ListLabelDomItem item) : base(item.Parent, item.Handle) { }

        /// <summary>
        /// Collection of horizontal ruler lines.
        /// </summary>
        public ListLabelDomCollectionRulerGuides Horizontal
        {
            get
            {
                // Horizontal and Vertical share one collection type and differ only in the
                // property name. A new wrapper is built on every read.
                return new ListLabelDomCollectionRulerGuides(GetObject("Horizontal"));

            }
        }

        /// <summary>
        /// Collection of vertical ruler lines.
        /// </summary>
        public ListLabelDomCollectionRulerGuides Vertical
        {
            get
            {
                return new ListLabelDomCollectionRulerGuides(GetObject("Vertical"));

            }
        }
    }
}
