using System;
using System.CodeDom;

namespace evrilix.ListLabel14.Dom
{
    /// <summary>
    /// Used to retrieve or set fixed size properties for the current section. This property is ignored for all section not marked as ‘auto-resizing’ sections.
    /// </summary>
    public class ListLabelDomPropertyFixedSize : ListLabelDomItem
    {
        /// <summary>
        /// Shares Parent and Handle with the given item.
        /// </summary>
        internal ListLabelDomPropertyFixedSize(ListLabelDomItem item) : base(item.Parent, item.Handle) { }

        /// <summary>
        /// Set to “True” to set fixed size for this section.
        /// </summary>
        public string Enabled
        {
            get { return GetProperty("Enabled"); }
            set { SetProperty("Enabled", value); }
        }

        /// <summary>
        /// Gets or sets the handling when the fixed section does not fill the available space. Use ‘InvisibleFrame’, if you want to display the section’s lines here, or enter a colour description to show a  coloured rectangle precisely filling the remaining page gap.
        /// </summary>
        public string FillGap
        {
            // Takes either 'InvisibleFrame' or a colour description as a plain string.
            get { return GetProperty("FillGap"); }
            set { SetProperty("FillGap", value); }
        }
    }

    /// <summary>
    /// Describes specific properties of section footers.
    /// </summary>
    public class ListLabelDomPropertyFooterLinesOptions : ListLabelDomItem
    {
        /// <summary>
        /// Shares Parent and Handle with the given item.
        /// </summary>
        internal ListLabelDomPropertyFooterLinesOptions(ListLabelDomItem item) : base(item.Parent, item.Handle) { }

        /// <summary>
        /// Gets or sets an expression which determines that line content should not be separated from lines contents on adjacent lines. For example, if you are printing in a table where each user can have several accounts, you may want to use a KeepTogether object of the data line. It’s the same for an invoice’s line experience to the size of the section containing its article lines. If the condition is true, all lines will be printed on the same page (if there is free space for all at the current position).
        /// </summary>
        public string KeepTogether
        {
            // The condition is an expression string. Each lines-options class exposes its own
            // KeepTogether on its own object, so setting one section does not affect the others.
            get { return GetProperty("KeepTogether"); }
            set { SetProperty("KeepTogether", value); }
        }
    }

    /// <summary>
    /// Used to retrieve or set group footer line properties.
    /// </summary>
    public class ListLabelDomPropertyGroupFooterLinesOptions : ListLabelDomItem
    {
        internal ListLabelDomPropertyGroupFooterLinesOptions(ListLabelDomItem item) : base(item.Parent, item.Handle) { }

        /// <summary>
        /// “True” if the group footer should be displayed even when the group is emtpy.
        /// </summary>
        public string AlsoOnEmptyGroup
        {
            // A string flag, "True" or "False".
            get { return GetProperty("AlsoOnEmptyGroup"); }
            set { SetProperty("AlsoOnEmptyGroup", value); }
        }

        /// <summary>
        /// Gets or sets an expression which determines that line content should not be separated from lines contents on adjacent lines. For example, if you are printing in a table where each user can have several accounts, you may want to use a KeepTogether object of the data line. It’s the same for an invoice’s line experience to the size of the section containing its article lines. If the condition is true, all lines will be printed on the same page (if there is free space for all at the current position).
        /// </summary>
        public string KeepTogether
        {
            get { return GetProperty("KeepTogether"); }
            set { SetProperty("KeepTogether", value); }
        }
    }

    /// <summary>
    /// Used to retrieve or set group header line properties.
    /// </summary>
    public class ListLabelDomPropertyGroupHeaderLinesOptions : ListLabelDomItem
    {
        internal ListLabelDomPropertyGroupHeaderLinesOptions(ListLabelDomItem item) : base(item.Parent, item.Handle) { }

        /// <summary>
        /// “True” if the group header should be displayed together line content for the table’s first appropriate data line.
        /// </summary>
        public string ConcatNextDataLine
        {
            // A string flag, "True" or "False".
            get { return GetProperty("ConcatNextDataLine"); }
            set { SetProperty("ConcatNextDataLine", value); }
        }

        /// <summary>
        /// Gets or sets an expression which determines that line content should not be separated from lines contents on adjacent lines. For example, if you are printing in a table where each user can have several accounts, you may want to use a KeepTogether object of the data line. It’s the same for an invoice’s line experience to the size of the section containing its article lines. If the condition is true, all lines will be printed on the same page (if there is free space for all at the current position).
        /// </summary>
        public string KeepTogether
        {
            get { return GetProperty("KeepTogether"); }
            set { SetProperty("KeepTogether", value); }
        }
    }

    /// <summary>
    /// Used to retrieve or set specific properties for section data lines. 
    /// </summary>
    public class ListLabelDomPropertyDataLinesOptions : ListLabelDomItem
    {
        internal ListLabelDomPropertyDataLinesOptions(ListLabelDomItem item) : base(item.Parent, item.Handle) { }

        /// <summary>
        /// Gets or sets an expression which determines that line content should not be separated from lines contents on adjacent lines. For example, if you are printing in a table where each user can have several accounts, you may want to use a KeepTogether object of the data line. It’s the same for an invoice’s line experience to the size of the section containing its article lines. If the condition is true, all lines will be printed on the same page (if there is free space for all at the current position).
        /// </summary>
        public string KeepTogether
        {
            get { return GetProperty("KeepTogether"); }
            set { SetProperty("KeepTogether", value); }
        }

        /// <summary>
        /// Suppression flag for all fields, computations and bar codes
        /// </summary>
        public string Suppress
        {
            // If the object does not know "Suppress", the getter returns String.Empty instead of
            // throwing. A missing property and an empty value look the same to the caller.
            get
            {
                try
                {
                    return GetProperty("Suppress");
                }
                catch (LL_UnknownProperty_Exception)
                {
                    return String.Empty;
                }
            }
            set               
            {
                try
                {
                    // A write to an unknown "Suppress" property is dropped without notice. Reading
                    // it back then gives String.Empty.
                    SetProperty("Suppress", value);
                }
                catch (LL_UnknownProperty_Exception)
                {
                    // We simply ignore this on older versions which don't support it
                }
            }
        }

        /// <summary>
        /// Controls the forced calculation of annoting value.
        /// </summary>
        public string ForceSumCalculation
        {
            // Same pattern as Suppress: an unknown property reads as String.Empty.
            get
            {
                try
                {
                    return GetProperty("ForceSumCalculation");
                }
                catch (LL_UnknownProperty_Exception)
                {
                    return String.Empty;
                }
            }
            set
            {
                try
                {
                    // Same pattern as Suppress: a write to an unknown property is dropped.
                    SetProperty("ForceSumCalculation", value);
                }
                catch (LL_UnknownProperty_Exception)
                {
                    // We simply ignore this on older versions which don't support it
                }
            }
        }

        /// <summary>
        /// Retrieves or sets properties of the background filling of this section. 
        /// </summary>
        public ListLabelDomPropertyFillingExt ZebraPattern
        {
            // An unknown "ZebraPattern" gives null. Otherwise a new wrapper is built on every
            // read, not cached.
            get
            {
                try
                {
                    return new ListLabelDomPropertyFillingExt(GetObject("ZebraPattern"));
                }
                catch (LL_UnknownProperty_Exception)
                {
                    return null;
                }
            }
        }
    }
}
