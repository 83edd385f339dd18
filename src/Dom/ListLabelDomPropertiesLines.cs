using System.CodeDom;

namespace evrilix.ListLabel14.Dom
{
    /// <summary>
    /// Used to retrieve or set line properties for all sections of the current lines.  
    /// </summary>
    public class ListLabelDomPropertyLineOptions : ListLabelDomItem
    {
        /// <summary>
        /// The wrapper takes the Parent and Handle of the given item, so it addresses the same
        /// underlying object and creates no new one.
        /// </summary>
        internal ListLabelDomPropertyLineOptions(ListLabelDomItem item) : base(item.Parent, item.Handle) { }

        /// <summary>
        /// Retrieves the line format options for the footer line.
        /// </summary>
        public ListLabelDomPropertyFooterLinesOptions Footer
        {
            get
            {
                // A new wrapper is built on every read and nothing is cached, unlike the table
                // line collections below. Two reads give two distinct instances over the same
                // handle.
                return new ListLabelDomPropertyFooterLinesOptions(GetObject("Footer"));
            }
        }

        /// <summary>
        /// Retrieves the line format options for group footer lines. 
        /// </summary>
        public ListLabelDomPropertyGroupFooterLinesOptions GroupFooter
        {
            get
            {
                return new ListLabelDomPropertyGroupFooterLinesOptions(GetObject("GroupFooter"));
            }
        }

        /// <summary>
        /// Retrieves the line format options for group header lines.     
        /// </summary>
        public ListLabelDomPropertyGroupHeaderLinesOptions GroupHeader
        {
            get
            {
                return new ListLabelDomPropertyGroupHeaderLinesOptions(GetObject("GroupHeader"));
            }
        }

        /// <summary>
        /// Retrieves the line format options for data lines.     
        /// </summary>
        public ListLabelDomPropertyDataLinesOptions Data
        {
            get
            {
                return new ListLabelDomPropertyDataLinesOptions(GetObject("Data"));

            }
        }
    }

    /// <summary>
    /// Used to access the lines of the table sections. 
    /// </summary>
    public class ListLabelDomPropertyTableLines : ListLabelDomItem
    {
        internal ListLabelDomPropertyTableLines(ListLabelDomItem item) : base(item.Parent, item.Handle) { }

        /// <summary>
        /// Filled on first access, so later reads of Data return the same collection instance.
        /// </summary>
        private ListLabelDomCollectionTableLinesData dataLineCollection;

        /// <summary>
        /// Gives access to the lines of the data section.
        /// </summary>
        public ListLabelDomCollectionTableLinesData Data
        {
            get
            {
                // Data has no try/catch, unlike the other sections. If the object has no "Data"
                // property, the exception from GetObject reaches the caller.
                if (this.dataLineCollection == null)
                {
                    this.dataLineCollection = new ListLabelDomCollectionTableLinesData(this.GetObject("Data"));
                }
                return this.dataLineCollection;
            }
        }

        /// <summary>
        /// Stays null when "Header" is unknown, so every later read calls GetObject again and gets
        /// null again.
        /// </summary>
        private ListLabelDomCollectionTableLinesHeader headerLineCollection;

        /// <summary>
        /// Gives access to the lines of the header section.
        /// </summary>
        public ListLabelDomCollectionTableLinesHeader Header
        {
            get
            {
                // An unknown "Header" property gives null rather than an exception. Callers must
                // check for null before using the collection.
                try
                {
                    if (this.headerLineCollection == null)
                    {
                        this.headerLineCollection = new ListLabelDomCollectionTableLinesHeader(this.GetObject("Header"));
                    }
                    return this.headerLineCollection;
                }
                catch (LL_UnknownProperty_Exception)
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// Cached like Data once GetObject succeeds. If it fails, the field stays null and the
        /// lookup is retried on the next read.
        /// </summary>
        private ListLabelDomCollectionTableLinesGroupHeader groupHeaderLineCollection;

        /// <summary>
        /// Gives access to the lines of the group header section.
        /// </summary>
        public ListLabelDomCollectionTableLinesGroupHeader GroupHeader
        {
            // Same pattern as Header: an unknown "GroupHeader" property yields null, not an
            // exception.
            get
            {
                try
                {
                    if (this.groupHeaderLineCollection == null)
                    {
                        this.groupHeaderLineCollection = new ListLabelDomCollectionTableLinesGroupHeader(this.GetObject("GroupHeader"));
                    }
                    return this.groupHeaderLineCollection;
                }
                catch (LL_UnknownProperty_Exception)
                {
                    return null;
                }
            }
        }

        private ListLabelDomCollectionTableLinesGroupFooter groupFooterLineCollection;

        /// <summary>
        /// Gives access to the lines of the group footer section.
        /// </summary>
        public ListLabelDomCollectionTableLinesGroupFooter GroupFooter
        {
            // Same pattern as Header: an unknown "GroupFooter" property yields null, not an
            // exception.
            get
            {
                try
                {
                    if (this.groupFooterLineCollection == null)
                    {
                        this.groupFooterLineCollection = new ListLabelDomCollectionTableLinesGroupFooter(this.GetObject("GroupFooter"));
                    }
                    return this.groupFooterLineCollection;
                }
                catch (LL_UnknownProperty_Exception)
                {
                    return null;
                }
            }
        }
      
        private ListLabelDomCollectionTableLinesFooter footerLineCollection;
        /// <summary>
        /// Gives access to the lines of the footer section.
        /// </summary>
        public ListLabelDomCollectionTableLinesFooter Footer
        {
            // Same pattern as Header: an unknown "Footer" property yields null, not an exception.
            get
            {
                try
                {
                    if (this.footerLineCollection == null)
                    {
                        this.footerLineCollection = new ListLabelDomCollectionTableLinesFooter(this.GetObject("Footer"));
                    }
                    return this.footerLineCollection;
                }
                catch (LL_UnknownProperty_Exception)
                {
                    return null;
                }
            }
        }
    }
}
