using System;

namespace evrilix.ListLabel14.Dom
{
    /// <summary>
    /// This class represents the Button Input object.
    /// </summary>
    public class ListLabelDomObjectInputButton : ListLabelDomObjectInputBase
    {
        /// <summary>
        /// Create a new object at index <c>Count</c> (e.g. append)
        /// </summary>
        /// <param name="objectCollection">Matching object collection which will hold this item</param>
        public ListLabelDomObjectInputButton(ListLabelDomCollectionObjectBases objectCollection) : base(objectCollection) { SetProperty("InputObjectType", "3"); }


        /// <summary>
        /// Create new object at specified index
        /// </summary>
        /// <param name="objectCollection">Matching object collection which will hold this item</param>
        /// <param name="index">Index where this object will be inserted</param>
        public ListLabelDomObjectInputButton(ListLabelDomCollectionObjectBases objectCollection, int index)
            : base(objectCollection, index) { SetProperty("InputObjectType", "3"); }

        /// <summary>
        /// Wraps an existing item and does not write InputObjectType, unlike the public
        /// constructors, which set it to "3"; the item keeps the value it already has.
        /// </summary>
        internal ListLabelDomObjectInputButton(ListLabelDomItem item) : base(item) { }

        /// <summary>
        /// Copy contents from source item: the kind of the button's action first, then the properties
        /// </summary>
        public override void CopyFrom(ListLabelDomItem source)
        {
            // The action kind is copied before the properties, since Action picks its wrapper
            // class from ActionType. The target's action must already be of the source's kind when
            // the action's properties arrive. If the source is not a button, only the base copy
            // runs.
            ListLabelDomObjectInputButton button = source as ListLabelDomObjectInputButton;
            if (button != null)
                this.Action.ActionType = button.Action.ActionType;
            base.CopyFrom(source);
        }

        #region Extensions

        /// <summary>
        /// Caption of the button
        /// </summary>
        public string Text
        {
            get
            {
                return GetProperty("Text");
            }
            set
            {
                SetProperty("Text", value);
            }
        }

        /// <summary>
        /// Action run when the button is pressed; the returned object is of the class of the action
        /// (send to, save as, HTTP post or link)
        /// </summary>
        public ListLabelDomPropertyInputButtonActionBase Action
        {
            get
            {
                // The wrapper class follows ActionType: "0" send to, "1" save as, "2" HTTP post,
                // "3" link. Any other value, including empty, returns this base wrapper, so
                // callers must not assume one of the derived classes.
                ListLabelDomPropertyInputButtonActionBase action = new ListLabelDomPropertyInputButtonActionBase(GetObject("Action"));
                switch (action.ActionType)
                {
                    case "0":
                        return new ListLabelDomPropertyInputButtonActionSendTo(action);
                    case "1":
                        return new ListLabelDomPropertyInputButtonActionSaveAs(action);
                    case "2":
                        return new ListLabelDomPropertyInputButtonActionHttpPost(action);
                    case "3":
                        return new ListLabelDomPropertyInputButtonActionLink(action);
                    default:
                        return action;
                }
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
                // A new wrapper on every access; nothing is cached.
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
                // Returns the rectangle frame type, not the plain frame used by the HTML object.
                return new ListLabelDomPropertyRectangleFrame(GetObject("Frame"));
            }
        }
    }
}
