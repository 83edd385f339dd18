using System;

namespace evrilix.ListLabel14.Dom
{
    /// <summary>
    /// This class represents the Text Input object.
    /// </summary>
    public class ListLabelDomObjectInputEdit : ListLabelDomObjectInputBase
    {
        /// <summary>
        /// Create a new object at index <c>Count</c> (e.g. append)
        /// </summary>
        /// <param name="objectCollection">Matching object collection which will hold this item</param>
        public ListLabelDomObjectInputEdit(ListLabelDomCollectionObjectBases objectCollection) : base(objectCollection) { SetProperty("InputObjectType", "0"); }


        /// <summary>
        /// Create new object at specified index
        /// </summary>
        /// <param name="objectCollection">Matching object collection which will hold this item</param>
        /// <param name="index">Index where this object will be inserted</param>
        public ListLabelDomObjectInputEdit(ListLabelDomCollectionObjectBases objectCollection, int index)
            : base(objectCollection, index) { SetProperty("InputObjectType", "0"); }

        /// <summary>
        /// This constructor does not set InputObjectType to "0". It keeps the existing item's
        /// value.
        /// </summary>
        internal ListLabelDomObjectInputEdit(ListLabelDomItem item) : base(item) { }

        #region Extensions
        /// <summary>
        /// Defines text alignment of text
        /// </summary>
        public string Alignment
        {
            get
            {
                // The alignment string is passed through unchanged.
                return GetProperty("Alignment");
            }
            set
            {
                SetProperty("Alignment", value);
            }
        }

        /// <summary>
        /// Defines default text of Input
        /// </summary>
        public string DefaultValue
        {
            get
            {
                // The default text is stored in "DefaultValueText", the same property the combobox
                // uses.
                return GetProperty("DefaultValueText");
            }
            set
            {
                SetProperty("DefaultValueText", value);
            }
        }

        /// <summary>
        /// User-defined field name of Input, will be used in DoInput callback
        /// </summary>
        public string FieldName
        {
            get
            {
                // FieldName is stored exactly as given.
                return GetProperty("FieldName");
            }
            set
            {
                SetProperty("FieldName", value);
            }
        }

        #endregion

        /// <summary>
        /// Contains access to all filling related properties
        /// </summary>
        public ListLabelDomPropertyFilling Filling
        {
            // ListLabel & Designer DOM do not use [], but ()
            get
            {
                // A new filling wrapper is built per read.
                return new ListLabelDomPropertyFilling(GetObject("Filling"));
            }
        }

        /// <summary>
        /// Defines font attributes for Input text
        /// </summary>
        public ListLabelDomPropertyFontExt Font
        {
            // ListLabel & Designer DOM do not use [], but ()
            get
            {
                // A new font wrapper is built on every access.
                return new ListLabelDomPropertyFontExt(GetObject("Font"));
            }
        }

        /// <summary>
        /// Contains access to all frame & border related properties
        /// </summary>
        public ListLabelDomPropertyRectangleFrame Frame
        {
            // ListLabel & Designer DOM do not use [], but ()
            get
            {
                // Edit inputs use the rectangle frame wrapper.
                return new ListLabelDomPropertyRectangleFrame(GetObject("Frame"));
            }
        }

        /// <summary>
        /// Enables multiple lines in Input
        /// </summary>
        public string Multiline
        {
            get
            {
                // Multiline is a string flag and is not parsed.
                return GetProperty("Multiline");
            }
            set
            {
                SetProperty("Multiline", value);
            }
        }

        /// <summary>
        /// If is enabled; the report never exits until this Input gets user input.
        /// </summary>
        public string NeedInput
        {
            get
            {
                // NeedInput is kept as text, the same as on the combobox.
                return GetProperty("NeedInput");
            }
            set
            {
                SetProperty("NeedInput", value);
            }
        }

        /// <summary>
        /// Allows access to verification options
        /// </summary>
        public ListLabelDomPropertyInputEditVerification Verification
        {
            // ListLabel & Designer DOM do not use [], but ()
            get
            {
                // Verification options are wrapped fresh from the "Verification" sub-object each
                // time.
                return new ListLabelDomPropertyInputEditVerification(GetObject("Verification"));
            }
        }

    }
}
