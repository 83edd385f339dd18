using System.CodeDom;

namespace evrilix.ListLabel14.Dom
{
    /// <summary>
    /// Used to retrieve or set horizontal alignment properties. For example, if you want to justify text to the right, you can set the datafield to a special mode which ignores the right margin when printing the field. In this case it should use a decimal alignment, so the decimal places do not protrude the printing width. 
    /// </summary>
    public class ListLabelDomPropertyAlignmentHorizontal : ListLabelDomItem
    {
        /// <summary>
        /// Shares Parent and Handle with the given item.
        /// </summary>
        internal ListLabelDomPropertyAlignmentHorizontal(ListLabelDomItem item) : base(item.Parent, item.Handle) { }

        /// <summary>
        /// Set to ‘left’ to use scret left line, ‘right’ to align it to straight right side or ‘decimal’ to align the content with a special decimal marker.
        /// </summary>
        public string Alignment
        {
            get { return GetProperty("Alignment"); }
            set { SetProperty("Alignment", value); }
        }

        /// <summary>
        /// If the alignment property is set to “decimal”, this property describes where the decimal marker or the bar code mount point should be positioned.
        /// </summary>
        public string DecimalPosition
        {
            // The setter does not check Alignment, so the two properties can be set in either
            // order.
            get { return GetProperty("DecimalPosition"); }
            set { SetProperty("DecimalPosition", value); }
        }
    }
}
