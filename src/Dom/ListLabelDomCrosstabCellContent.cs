using System.CodeDom;

namespace evrilix.ListLabel14.Dom
{
    /// <summary>
    /// Represents a ListLabelDomCrosstabCellContent object.
    /// </summary>
    public class ListLabelDomCrosstabCellContent : ListLabelDomCrosstabCellBase
    {
        internal ListLabelDomCrosstabCellContent(ListLabelDomItem item) : base(item)
        {
        }

        /// <summary>
        /// Determines the min height.
        /// </summary>
        public string MinHeight
        {
            get
            {
                return GetProperty("MinHeight");
            }
            set
            {
                SetProperty("MinHeight", value);
            }
        }

        /// <summary>
        /// Determines the min width.
        /// </summary>
        public string MinWidth
        {
            get
            {
                return GetProperty("MinWidth");
            }
            set
            {
                SetProperty("MinWidth", value);
            }
        }

        /// <summary>
        /// Returns or sets the value of the cell.
        /// </summary>
        public string Value
        {
            get
            {
                return GetProperty("Value");
            }
            set
            {
                SetProperty("Value", value);
            }
        }        
    }
}
