using System;

namespace evrilix.ListLabel14.Dom
{
    /// <summary>
    /// This class represents the Checkbox Input object.
    /// </summary>
    public class ListLabelDomObjectInputCheckbox : ListLabelDomObjectInputBase
    {
        /// <summary>
        /// Create a new object at index <c>Count</c> (e.g. append)
        /// </summary>
        /// <param name="objectCollection">Matching object collection which will hold this item</param>
        public ListLabelDomObjectInputCheckbox(ListLabelDomCollectionObjectBases objectCollection) : base(objectCollection) { SetProperty("InputObjectType", "1"); }


        /// <summary>
        /// Create new object at specified index
        /// </summary>
        /// <param name="objectCollection">Matching object collection which will hold this item</param>
        /// <param name="index">Index where this object will be inserted</param>
        public ListLabelDomObjectInputCheckbox(ListLabelDomCollectionObjectBases objectCollection, int index)
            : base(objectCollection, index) { SetProperty("InputObjectType", "1"); }

        /// <summary>
        /// This constructor does not set InputObjectType to "1". It relies on the value the
        /// existing item already has.
        /// </summary>
        internal ListLabelDomObjectInputCheckbox(ListLabelDomItem item) : base(item) { }

        #region Extensions

        /// <summary>
        /// Allows to define normal or option group style. In case of option it is expected
        /// groups are defined with one option or checkbox being checked.
        /// </summary>
        public string CheckboxType
        {
            get
            {
                // The checkbox style is passed through as a string, and grouping of options is not
                // enforced here.
                return GetProperty("CheckboxType");
            }
            set
            {
                SetProperty("CheckboxType", value);
            }
        }

        /// <summary>
        /// Defines default selection setting
        /// </summary>
        public string DefaultValue
        {
            get
            {
                // Unlike the edit and combobox inputs, the default here maps to the
                // "DefaultValueBool" property.
                return GetProperty("DefaultValueBool");
            }
            set
            {
                SetProperty("DefaultValueBool", value);
            }
        }

        /// <summary>
        /// User-defined field name of Input, will be used in DoInput callback
        /// </summary>
        public string FieldName
        {
            get
            {
                // This name is stored unchanged, with no check that it is unique among inputs.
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
                // Checkboxes use the plain filling wrapper, built new on each read.
                return new ListLabelDomPropertyFilling(GetObject("Filling"));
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
                // A new rectangle frame wrapper is created on every access.
                return new ListLabelDomPropertyRectangleFrame(GetObject("Frame"));
            }
        }
    }
}
