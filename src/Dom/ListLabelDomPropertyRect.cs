namespace evrilix.ListLabel14.Dom
{
    /// <summary>
    /// Position and size of an object on the page.
    /// </summary>
    public class ListLabelDomPropertyRect : ListLabelDomItem
    {
        /// <summary>
        /// Wraps the Parent and Handle of the given item instead of creating a new object, so every
        /// property read or written here acts on that item's DOM object.
        /// </summary>
        internal ListLabelDomPropertyRect(ListLabelDomItem item) : base(item.Parent, item.Handle) { }

        /// <summary>
        /// Distance of the left edge from the left edge of the page.
        /// </summary>
        public string Left
        {
            // All four values travel as strings under these exact property names. Their unit and
            // format are left to the DOM and are not checked here.
            get { return GetProperty("Left"); }
            set { SetProperty("Left", value); }
        }

        /// <summary>
        /// Distance of the top edge from the top edge of the page.
        /// </summary>
        public string Top
        {
            get { return GetProperty("Top"); }
            set { SetProperty("Top", value); }
        }

        /// <summary>
        /// Width of the object.
        /// </summary>
        public string Width
        {
            get { return GetProperty("Width"); }
            set { SetProperty("Width", value); }
        }

        /// <summary>
        /// Height of the object.
        /// </summary>
        public string Height
        {
            get { return GetProperty("Height"); }
            set { SetProperty("Height", value); }
        }
    }

    /// <summary>
    /// Multi-column output of a table: number of columns and their distance.
    /// </summary>
    public class ListLabelDomPropertyColumns : ListLabelDomItem
    {
        /// <summary>
        /// Same shared-handle view as the rect wrapper: Count and Distance are read and written on
        /// the given item's object.
        /// </summary>
        internal ListLabelDomPropertyColumns(ListLabelDomItem item) : base(item.Parent, item.Handle) { }

        /// <summary>
        /// Number of columns.
        /// </summary>
        public string Count
        {
            get { return GetProperty("Count"); }
            set { SetProperty("Count", value); }
        }

        /// <summary>
        /// Distance between two columns.
        /// </summary>
        public string Distance
        {
            get { return GetProperty("Distance"); }
            set { SetProperty("Distance", value); }
        }
    }

    /// <summary>
    /// How a drawing is fitted into its object.
    /// </summary>
    public class ListLabelDomPropertyDisplay : ListLabelDomItem
    {
        /// <summary>
        /// Same shared-handle view. The flags below take string values such as "True" rather than
        /// bool.
        /// </summary>
        internal ListLabelDomPropertyDisplay(ListLabelDomItem item) : base(item.Parent, item.Handle) { }

        /// <summary>
        /// Retrieves/sets the alignment of the drawing in the object.
        /// </summary>
        public string Alignment
        {
            get { return GetProperty("Alignment"); }
            set { SetProperty("Alignment", value); }
        }

        /// <summary>
        /// "True" to keep the drawing's proportions.
        /// </summary>
        public string KeepProportion
        {
            get { return GetProperty("KeepProportion"); }
            set { SetProperty("KeepProportion", value); }
        }

        /// <summary>
        /// "True" to draw the drawing in its original size.
        /// </summary>
        public string OriginalSize
        {
            get { return GetProperty("OriginalSize"); }
            set { SetProperty("OriginalSize", value); }
        }
    }
}
