namespace evrilix.ListLabel14.Dom
{
    /// <summary>
    /// One line of a frame (left, top, right or bottom).
    /// </summary>
    public class ListLabelDomPropertyFrameLine : ListLabelDomItem
    {
        /// <summary>
        /// Shares the parent and handle of the item it wraps, so several wrappers of the same line
        /// all act on one node.
        /// </summary>
        internal ListLabelDomPropertyFrameLine(ListLabelDomItem item) : base(item.Parent, item.Handle) { }

        /// <summary>
        /// Retrieves/sets whether the line is drawn.
        /// </summary>
        public string Visible
        {
            get { return GetProperty("Visible"); }
            set { SetProperty("Visible", value); }
        }

        /// <summary>
        /// Color of the line.
        /// </summary>
        public string Color
        {
            get { return GetProperty("Color"); }
            set { SetProperty("Color", value); }
        }

        /// <summary>
        /// Retrieves/sets the line type (solid, dashed...).
        /// </summary>
        public string LineType
        {
            get { return GetProperty("LineType"); }
            set { SetProperty("LineType", value); }
        }

        /// <summary>
        /// Retrieves/sets the width of the line.
        /// </summary>
        public string Width
        {
            get { return GetProperty("Width"); }
            set { SetProperty("Width", value); }
        }
    }

    /// <summary>
    /// Frame of an object: four lines, each with its own settings.
    /// </summary>
    public class ListLabelDomPropertyFrame : ListLabelDomItem
    {
        internal ListLabelDomPropertyFrame(ListLabelDomItem item) : base(item.Parent, item.Handle) { }

        /// <summary>
        /// "True" to use the default frame instead of the settings of the four lines.
        /// </summary>
        public string Default
        {
            get { return GetProperty("Default"); }
            set { SetProperty("Default", value); }
        }

        /// <summary>
        /// Left line of the frame.
        /// </summary>
        public ListLabelDomPropertyFrameLine Left
        {
            // Every access builds a new wrapper over the "Left" child. The four sides are separate
            // nodes, each with its own Visible, Color, LineType and Width.
            get { return new ListLabelDomPropertyFrameLine(GetObject("Left")); }
        }

        /// <summary>
        /// Top line of the frame.
        /// </summary>
        public ListLabelDomPropertyFrameLine Top
        {
            get { return new ListLabelDomPropertyFrameLine(GetObject("Top")); }
        }

        /// <summary>
        /// Right line of the frame.
        /// </summary>
        public ListLabelDomPropertyFrameLine Right
        {
            get { return new ListLabelDomPropertyFrameLine(GetObject("Right")); }
        }

        /// <summary>
        /// Bottom line of the frame.
        /// </summary>
        public ListLabelDomPropertyFrameLine Bottom
        {
            get { return new ListLabelDomPropertyFrameLine(GetObject("Bottom")); }
        }
    }

    /// <summary>
    /// Frame of a table field or crosstab cell: the four lines and how they meet.
    /// </summary>
    public class ListLabelDomPropertyFrameExt : ListLabelDomPropertyFrame
    {
        /// <summary>
        /// Adds only Layout. The four sides come from the base frame and are read from the same
        /// node.
        /// </summary>
        internal ListLabelDomPropertyFrameExt(ListLabelDomItem item) : base(item) { }

        /// <summary>
        /// Retrieves/sets the order in which the lines are drawn at the corners.
        /// </summary>
        public string Layout
        {
            get { return GetProperty("Layout"); }
            set { SetProperty("Layout", value); }
        }
    }

    /// <summary>
    /// Border of a rectangle, ellipse or input object: one line around the object.
    /// </summary>
    public class ListLabelDomPropertyRectangleFrame : ListLabelDomPropertyFrameLine
    {
        /// <summary>
        /// Derives from a single frame line rather than from the frame, since this border is one
        /// line around the object. Rounding sits beside Visible, Color, LineType and Width on the
        /// same node.
        /// </summary>
        internal ListLabelDomPropertyRectangleFrame(ListLabelDomItem item) : base(item) { }

        /// <summary>
        /// Retrieves/sets the rounding of the corners (0 for square corners).
        /// </summary>
        public string Rounding
        {
            get { return GetProperty("Rounding"); }
            set { SetProperty("Rounding", value); }
        }
    }
}
