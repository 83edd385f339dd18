using System;
namespace evrilix.ListLabel14.Dom
{

    /// <summary>
    /// This class represents the HTML object (HTML text or a web page).
    /// </summary>
    public class ListLabelDomObjectHtml : ListLabelDomObjectBase
    {
        /// <summary>
        /// Create a new object at index <c>Count</c> (e.g. append)
        /// </summary>
        /// <param name="objectCollection">Matching object collection which will hold this item</param>
        public ListLabelDomObjectHtml(ListLabelDomCollectionObjectBases objectCollection) : this(objectCollection, objectCollection.Count) { }


        /// <summary>
        /// Create new object at specified index
        /// </summary>
        /// <param name="objectCollection">Matching object collection which will hold this item</param>
        /// <param name="index">Index where this object will be inserted</param>
        public ListLabelDomObjectHtml(ListLabelDomCollectionObjectBases objectCollection, int index) : base("LLX:LlHTMLObject", objectCollection, index) { }

        /// <summary>
        /// The object type name must match the one used by the public constructor, or a wrapped
        /// item and a created one would differ.
        /// </summary>
        internal ListLabelDomObjectHtml(ListLabelDomItem item) : base("LLX:LlHTMLObject", item) { }

        /// <summary>
        /// HTML text to display or URL to load, see <see cref="ContentType"/>
        /// </summary>
        public string Contents
        {
            get
            {
                // Read as HTML text or as a URL depending on ContentType, so set both together.
                return GetProperty("Contents");
            }
            set
            {
                SetProperty("Contents", value);
            }
        }

        /// <summary>
        /// Defines whether <see cref="Contents"/> is HTML text or a URL
        /// </summary>
        public string ContentType
        {
            get
            {
                return GetProperty("ContentType");
            }
            set
            {
                SetProperty("ContentType", value);
            }
        }

        /// <summary>
        /// Resizes the page to the size of the object
        /// </summary>
        public string FitToObject
        {
            get
            {
                // Kept as a string like the other project properties, not as a bool.
                return GetProperty("FitToObject");
            }
            set
            {
                SetProperty("FitToObject", value);
            }
        }

        /// <summary>
        /// Contains access to all frame & border related properties
        /// </summary>
        public ListLabelDomPropertyFrame Frame
        {
            // ListLabel & Designer DOM do not use [], but ()
            get
            {
                // A new frame wrapper on every access; changes go straight to the DOM item.
                return new ListLabelDomPropertyFrame(GetObject("Frame"));
            }
        }
    }
}
