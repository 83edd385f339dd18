using System;
namespace evrilix.ListLabel14.Dom
{
    /// <summary>
    /// This is the base class for all native ListLabel Input objects.
    /// </summary>
    public abstract class ListLabelDomObjectInputBase : ListLabelDomObjectBase
    {
        /// <summary>
        /// Create a new object at index <c>Count</c> (e.g. append)
        /// </summary>
        /// <param name="objectCollection">Matching object collection which will hold this item</param>
        protected ListLabelDomObjectInputBase(ListLabelDomCollectionObjectBases objectCollection) : this(objectCollection, objectCollection.Count) { }


        /// <summary>
        /// Create new object at specified index
        /// </summary>
        /// <param name="objectCollection">Matching object collection which will hold this item</param>
        /// <param name="index">Index where this object will be inserted</param>
        protected ListLabelDomObjectInputBase(ListLabelDomCollectionObjectBases objectCollection, int index) : base("Input", objectCollection, index) { }

        /// <summary>
        /// Wraps an existing "Input" item, and InputObjectType is left as it already is.
        /// </summary>
        internal ListLabelDomObjectInputBase(ListLabelDomItem item) : base("Input", item) { }

        /// <summary>
        /// Copy contents from source item
        /// </summary>
        public override void CopyFrom(ListLabelDomItem source)
        {
            // Anything that is not an input object is rejected before any copying happens.
            if (! (source is ListLabelDomObjectInputBase))
                throw new LL_InvalidOperation_Exception("CopyFrom can only be used with equal types.");

            // If the input subtypes differ, a wrapper of the source's subtype is built over this
            // object's own handle through the internal constructor. The copy runs on that wrapper,
            // and the base copy on this instance is skipped.
            if (!ListLabelDomHelper.ObjectsAreOfEqualType(this, source))
            {
                ListLabelDomObjectInputBase newItem;
                // The code strings match the subclass constructors: "0" is Edit, "1" Checkbox, "2"
                // Combobox and "3" Button. Any other value throws.
                switch (source.GetProperty("InputObjectType"))
                {
                    case "0":
                        newItem = new ListLabelDomObjectInputEdit(this);
                        break;
                    case "1":
                        newItem = new ListLabelDomObjectInputCheckbox(this);
                        break;
                    case "2":
                        newItem = new ListLabelDomObjectInputCombobox(this);
                        break;
                    case "3":
                        newItem = new ListLabelDomObjectInputButton(this);
                        break;
                    default:
                        throw new LL_InvalidOperation_Exception("Invalid InputObjectType");
                }
                // CopyFrom sets Name, so give object correct type to affect HTML Inputs
                newItem.SetProperty("InputObjectType", source.GetProperty("InputObjectType"));
                // This call goes through this override again with the retyped wrapper.
                newItem.CopyFrom(source);
                return;
            }
            
            // The types are equal, so the plain copy is used.
            base.CopyFrom(source);
        }

        /// <summary>
        /// Defines tooltip text for Input. The text is displayed as a tooltip if the mouse pointer
        /// stays above the element for a particular time.
        /// </summary>
        /// <remarks>Tooltips are only displayed for graphics element, so this property is ignored for
        /// text rendering (PDF, WMF, PPM).</remarks>
        public string Tooltip
        {
            get
            {
                return GetProperty("Tooltip");
            }
            set
            {
                SetProperty("Tooltip", value);
            }
        }
    }
}
