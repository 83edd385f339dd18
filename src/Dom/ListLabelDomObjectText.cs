using System;
namespace evrilix.ListLabel14.Dom
{

    /// <summary>
    /// This class represents the Text object.
    /// </summary>
    public class ListLabelDomObjectText : ListLabelDomObjectBase
    {
        /// <summary>
        /// Caches the paragraph collection wrapper; see Paragraphs.
        /// </summary>
        private ListLabelDomCollectionParagraphs paragraphCollection = null;

        /// <summary>
        /// Create a new object at index <c>Count</c> (e.g. append)
        /// </summary>
        /// <param name="objectCollection">Matching object collection which will hold this item</param>
        public ListLabelDomObjectText(ListLabelDomCollectionObjectBases objectCollection) : this(objectCollection, objectCollection.Count) { }


        /// <summary>
        /// Create new object at specified index
        /// </summary>
        /// <param name="objectCollection">Matching object collection which will hold this item</param>
        /// <param name="index">Index where this object will be inserted</param>
        public ListLabelDomObjectText(ListLabelDomCollectionObjectBases objectCollection, int index) : base("Text", objectCollection, index) { }

        /// <summary>
        /// Wraps an existing "Text" item without inserting it.
        /// </summary>
        internal ListLabelDomObjectText(ListLabelDomItem item) : base("Text", item) { }

        #region Extensions

        /// <summary>
        /// Defines if this object (and all Linked children) can be moved to the next
        /// page if it is too large to fit on remaining space of current page
        /// </summary>
        public string AllowPageBreak
        {
            get
            {
                // AllowPageBreak is stored as a string.
                return GetProperty("AllowPageBreak");
            }
            set
            {
                SetProperty("AllowPageBreak", value);
            }
        }
        /// <summary>
        /// Enables bottom alignment of text
        /// </summary>
        public string BottomAligned
        {
            get
            {
                // BottomAligned is kept as an unparsed string.
                return GetProperty("BottomAligned");
            }
            set
            {
                SetProperty("BottomAligned", value);
            }
        }

        #endregion

        /// <summary>
        /// Unlike Filling and Frame, this wrapper is created once and then reused for the lifetime
        /// of this instance.
        /// </summary>
        public ListLabelDomCollectionParagraphs Paragraphs
        {
            get
            {
                // Built lazily on first access and never rebuilt afterwards.
                if (paragraphCollection == null)
                    paragraphCollection = new ListLabelDomCollectionParagraphs(GetObject("Paragraphs"));
                return paragraphCollection;
            }
        }

        /// <summary>
        /// Defines writing direction.
        /// </summary>
        public string Direction
        {
            get
            {
                // The writing direction is stored as a string.
                return GetProperty("Direction");
            }
            set
            {
                SetProperty("Direction", value);
            }
        }

        /// <summary>
        /// Contains access to all filling related properties
        /// </summary>
        public ListLabelDomPropertyFilling Filling
        {
            get
            {
                // A new filling wrapper is created on every read.
                return new ListLabelDomPropertyFilling(GetObject("Filling"));
            }
        }

        /// <summary>
        /// Contains access to all frame & border related properties
        /// </summary>
        public ListLabelDomPropertyFrame Frame
        {
            get
            {
                // A new frame wrapper is created on every read, unlike Paragraphs.
                return new ListLabelDomPropertyFrame(GetObject("Frame"));
            }
        }

        /// <summary>
        /// Render with graphics or text renderer on export to paginated / Doc output
        /// </summary>
        public string ExportAsPicture
        {
            get
            {
                // ExportAsPicture is stored as a string.
                return GetProperty("ExportAsPicture");
            }
            set
            {
                SetProperty("ExportAsPicture", value);
            }
        }
    }
}
