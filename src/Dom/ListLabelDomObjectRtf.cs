using System;
namespace evrilix.ListLabel14.Dom
{
    /// <summary>
    /// This class represents the RTF object.
    /// </summary>
    public class ListLabelDomObjectRtf : ListLabelDomObjectBase
    {
        /// <summary>
        /// Create a new object at index <c>Count</c> (e.g. append)
        /// </summary>
        /// <param name="objectCollection">Matching object collection which will hold this item</param>
        public ListLabelDomObjectRtf(ListLabelDomCollectionObjectBases objectCollection) : this(objectCollection, objectCollection.Count) { }


        /// <summary>
        /// Create new object at specified index
        /// </summary>
        /// <param name="objectCollection">Matching object collection which will hold this item</param>
        /// <param name="index">Index where this object will be inserted</param>
        public ListLabelDomObjectRtf(ListLabelDomCollectionObjectBases objectCollection, int index) : base("RTFText", objectCollection, index) { }

        /// <summary>
        /// The native type name is "RTFText", not "Rtf", both here and in the public constructor.
        /// </summary>
        internal ListLabelDomObjectRtf(ListLabelDomItem item) : base("RTFText", item) { }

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
        /// Defines RTF space assigned to this object
        /// </summary>
        public string Direction
        {
            get
            {
                // Direction is passed through unchanged as text.
                return GetProperty("Direction");
            }
            set
            {
                SetProperty("Direction", value);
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

        #endregion

        /// <summary>
        /// Contains access to all frame & border related properties
        /// </summary>
        public ListLabelDomPropertyFrame Frame
        {
            // Uses the plain frame wrapper, built fresh on each read.
            get
            {
                // ListLabel & Designer DOM do not use [], but ()
                return new ListLabelDomPropertyFrame(GetObject("Frame"));
            }
        }

        /// <summary>
        /// The RTF content wrapper over "Source" is created new on every access.
        /// </summary>
        public ListLabelDomPropertyRtfSource Source
        {
            get
            {
                return new ListLabelDomPropertyRtfSource(GetObject("Source"));
            }
        }

        /// <summary>
        /// Links the text source to another RTF object by that object's native ID. This is separate
        /// from LinkId and LinkMode.
        /// </summary>
        public void SourceLinkTo(ListLabelDomObjectRtf parentObject)
        {
            SourceLinkId = parentObject.Id;
        }
        /// <summary>
        /// An ID of 0 removes the source link.
        /// </summary>
        public void SourceUnlink()
        {
            SourceLinkId = 0;
        }
        /// <summary>
        /// This property is write-only, so the current source link cannot be read back through this
        /// class.
        /// </summary>
        private int SourceLinkId
        {
            set
            {
                SetProperty("SourceLinkID", value.ToString());
            }
        }
    }
}
