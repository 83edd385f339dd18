using System.CodeDom;

namespace evrilix.ListLabel14.Dom
{
    /// <summary>
    /// Used to retrieve or set the contents of RTF drawings. 
    /// </summary>
    public class ListLabelDomPropertyRtfSource : ListLabelDomItem
    {
        /// <summary>
        /// Shares Parent and Handle with the given item.
        /// </summary>
        internal ListLabelDomPropertyRtfSource(ListLabelDomItem item) : base(item.Parent, item.Handle) { }

        /// <summary>
        /// “True” if it is the name of a ListLabel2 variable, “False” if contents is in “Text” property.
        /// </summary>
        public string IsVariable
        {
            // Decides how Text is read. Setting Text does not change this flag, so keep the two
            // consistent.
            get { return GetProperty("IsVariable"); }
            set { SetProperty("IsVariable", value); }
        }

        /// <summary>
        /// Gets or sets the name of a variable or the RTF directly. The flag “IsVariable” is used to distinguish between both cases. If “IsVariable” is “True”, the property Text will be ignored.
        /// </summary>
        public string Text
        {
            get { return GetProperty("Text"); }
            set { SetProperty("Text", value); }
        }
    }
}
