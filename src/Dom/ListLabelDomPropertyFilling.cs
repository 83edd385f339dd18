namespace evrilix.ListLabel14.Dom
{
    /// <summary>
    /// Filling of an area: style, color and pattern.
    /// </summary>
    public class ListLabelDomPropertyFilling : ListLabelDomItem
    {
        /// <summary>
        /// Wraps the same node as the given item by taking its parent and handle. Nothing is
        /// copied, so every get and set goes straight to that node.
        /// </summary>
        internal ListLabelDomPropertyFilling(ListLabelDomItem item) : base(item.Parent, item.Handle) { }

        /// <summary>
        /// Retrieves/sets the style of the filling (transparent, solid, pattern, gradient...).
        /// </summary>
        public string Style
        {
            get { return GetProperty("Style"); }
            set { SetProperty("Style", value); }
        }

        /// <summary>
        /// Color of the filling.
        /// </summary>
        public string Color
        {
            get { return GetProperty("Color"); }
            set { SetProperty("Color", value); }
        }

        /// <summary>
        /// Retrieves/sets the pattern of the filling.
        /// </summary>
        public string Pattern
        {
            get { return GetProperty("Pattern"); }
            set { SetProperty("Pattern", value); }
        }
    }

    /// <summary>
    /// Filling of an object, with transparency and the end color of a gradient.
    /// </summary>
    public class ListLabelDomPropertyFillingExt : ListLabelDomPropertyFilling
    {
        /// <summary>
        /// The extended filling adds Alpha and EndColor on the same node. It still offers Style,
        /// Color and Pattern through the base class.
        /// </summary>
        internal ListLabelDomPropertyFillingExt(ListLabelDomItem item) : base(item) { }

        /// <summary>
        /// Retrieves/sets the opacity of the filling in percent.
        /// </summary>
        public string Alpha
        {
            get { return GetProperty("Alpha"); }
            set { SetProperty("Alpha", value); }
        }

        /// <summary>
        /// End color of a gradient filling.
        /// </summary>
        public string EndColor
        {
            get { return GetProperty("EndColor"); }
            set { SetProperty("EndColor", value); }
        }
    }

    /// <summary>
    /// Color gradient of a chart background.
    /// </summary>
    public class ListLabelDomPropertyGradient : ListLabelDomItem
    {
        /// <summary>
        /// This class does not derive from the filling classes: a gradient has StartColor and
        /// EndColor but no Color or Pattern. It is still built from an item the same way.
        /// </summary>
        internal ListLabelDomPropertyGradient(ListLabelDomItem item) : base(item.Parent, item.Handle) { }

        /// <summary>
        /// Retrieves/sets the style of the gradient (none, horizontal, vertical...).
        /// </summary>
        public string Style
        {
            get { return GetProperty("Style"); }
            set { SetProperty("Style", value); }
        }

        /// <summary>
        /// Start color of the gradient.
        /// </summary>
        public string StartColor
        {
            get { return GetProperty("StartColor"); }
            set { SetProperty("StartColor", value); }
        }

        /// <summary>
        /// End color of the gradient.
        /// </summary>
        public string EndColor
        {
            get { return GetProperty("EndColor"); }
            set { SetProperty("EndColor", value); }
        }
    }
}
