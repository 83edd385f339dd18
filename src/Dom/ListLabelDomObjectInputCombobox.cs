using System;

namespace evrilix.ListLabel14.Dom
{
    /// <summary>
    /// This class represents the Combobox Input object.
    /// </summary>
    
    public class ListLabelDomObjectInputCombobox : ListLabelDomObjectInputBase
    {
        /// <summary>
        /// Create a new object at index <c>Count</c> (e.g. append)
        /// </summary>
        /// <param name="objectCollection">Matching object collection which will hold this item</param>
        public ListLabelDomObjectInputCombobox(ListLabelDomCollectionObjectBases objectCollection) : base(objectCollection) { SetProperty("InputObjectType", "2"); }


        /// <summary>
        /// Create new object at specified index
        /// </summary>
        /// <param name="objectCollection">Matching object collection which will hold this item</param>
        /// <param name="index">Index where this object will be inserted</param>
        public ListLabelDomObjectInputCombobox(ListLabelDomCollectionObjectBases objectCollection, int index)
            : base(objectCollection, index) { SetProperty("InputObjectType", "2"); }

        /// <summary>
        /// This constructor leaves InputObjectType as the existing item has it instead of forcing
        /// "2".
        /// </summary>
        internal ListLabelDomObjectInputCombobox(ListLabelDomItem item) : base(item) { }

        #region Extensions

        /// <summary>
        /// Defines text alignment of text
        /// </summary>
        public string Alignment
        {
            get
            {
                // Alignment is stored as an unparsed string.
                return GetProperty("Alignment");
            }
            set
            {
                SetProperty("Alignment", value);
            }
        }

        /// <summary>
        /// Defines available entries in Combo Box. Use ’Entry1’,'Entry2', '…’ to create
        /// multiple entryies, supports raw text or LL Property syntax
        /// </summary>
        public string Choices
        {
            get
            {
                // The whole entry list is one string. Splitting into entries is not done here.
                return GetProperty("Choices");
            }
            set
            {
                SetProperty("Choices", value);
            }
        }

        /// <summary>
        /// Defines default page/zero-based index of Combobox entry to be used. If set to '0'
        /// field is unset (invalid).
        /// </summary>
        public string DefaultValue
        {
            get
            {
                // Although the summary speaks of an index, the value is stored in
                // "DefaultValueText" as a string. A value of "0" means unset.
                return GetProperty("DefaultValueText");
            }
            set
            {
                SetProperty("DefaultValueText", value);
            }
        }

        /// <summary>
        /// Defines text editability for the Combobox. If false; user can only choose among
        /// pre-defined entries.
        /// </summary>
        public string Editable
        {
            get
            {
                // When false, only pre-defined entries can be chosen. The flag is kept as text.
                return GetProperty("Editable");
            }
            set
            {
                SetProperty("Editable", value);
            }
        }

        /// <summary>
        /// User-defined field name of Input, will be used in DoInput callback
        /// </summary>
        public string FieldName
        {
            get
            {
                // FieldName is passed through unchanged.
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
                // A fresh filling wrapper is created per read.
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
                // Font attributes come from the "Font" sub-object and are wrapped anew each time.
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
                // The rectangle frame wrapper is recreated on each access.
                return new ListLabelDomPropertyRectangleFrame(GetObject("Frame"));
            }
        }

        /// <summary>
        /// If is enabled; the report never exits until this Input gets user input.
        /// </summary>
        public string NeedInput
        {
            get
            {
                // NeedInput is kept as a string, and no boolean parsing happens here.
                return GetProperty("NeedInput");
            }
            set
            {
                SetProperty("NeedInput", value);
            }
        }
    }
}
