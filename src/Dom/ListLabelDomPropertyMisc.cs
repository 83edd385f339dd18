using System.CodeDom;

namespace evrilix.ListLabel14.Dom
{
    /// <summary>
    /// Used to retrieve or set margins in inches. This property is available only for page sections. For all other sections you can use the position and size properties to get the information. The margins describe the printable area in the output medium.  
    /// </summary>
    public class ListLabelDomPropertyReservedSpace : ListLabelDomItem
    {
        /// <summary>
        /// Shares Parent and Handle with the given item.
        /// </summary>
        internal ListLabelDomPropertyReservedSpace(ListLabelDomItem item) : base(item.Parent, item.Handle) { }

        /// <summary>
        /// Sets left, top, right and bottom margins of a section at once.
        /// </summary>

        public void Set(int left, int top, int right, int bottom)
        {
            // The four sides are written one at a time. If a later SetProperty throws, the earlier
            // sides stay written. Set(10, 20, 10, 20) writes "10", "20", "10", "20". Negative
            // values use the current culture's negative sign.
            Left = left.ToString();
            Top = top.ToString();
            Right = right.ToString();
            Bottom = bottom.ToString();
        }

        /// <summary>
        /// Each side is a raw string. The getter returns it unparsed, so the value need not be an
        /// integer.
        /// </summary>
        public string Left
        {
            get
            {
                return GetProperty("Left");
            }
            set
            {
                SetProperty("Left", value);
            }
        }

        public string Top
        {
            get
            {
                return GetProperty("Top");
            }
            set
            {
                SetProperty("Top", value);
            }
        }

        public string Right
        {
            get
            {
                return GetProperty("Right");
            }
            set
            {
                SetProperty("Right", value);
            }
        }

        public string Bottom
        {
            get
            {
                return GetProperty("Bottom");
            }
            set
            {
                SetProperty("Bottom", value);
            }
        }
    }

    /// <summary>
    /// Used to retrieve or set bookmark properties of an object.
    /// </summary>
    public class ListLabelDomPropertyBookmark : ListLabelDomItem
    {
        /// <summary>
        /// Shares Parent and Handle with the given item.
        /// </summary>
        internal ListLabelDomPropertyBookmark(ListLabelDomItem item) : base(item.Parent, item.Handle) { }

        /// <summary>
        /// Level of the bookmark.
        /// </summary>
        public string Level
        {
            // The level is a string, passed through without range checks.
            get { return GetProperty("Level"); }
            set { SetProperty("Level", value); }
        }

        /// <summary>
        /// Text of the bookmark.
        /// </summary>
        public string Text
        {
            get { return GetProperty("Text"); }
            set { SetProperty("Text", value); }
        }
    }
}
