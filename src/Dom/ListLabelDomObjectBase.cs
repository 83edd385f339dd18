using System;

namespace evrilix.ListLabel14.Dom
{
    /// <summary>
    /// This class implements the Base functionality of every ListLabel object. 
    /// Normally objects are added by the object
    /// constructor that takes a collection as parameter - with Base you should either
    /// add a matching constructor or use <c>Objectscollection.NewItem("Base")</c> to
    /// create a new object.
    /// </summary>
    public class ListLabelDomObjectBase : ListLabelDomItem
    {
        /// <summary>
        /// Order matters here. The native item is created at the index first, then its handle and
        /// parent are taken over. Only then is this wrapper put at the same index, so the
        /// collection holds this instance rather than the item NewItem returned.
        /// </summary>
        protected ListLabelDomObjectBase(string objType, ListLabelDomCollectionObjectBases objectCollection, int index)
        {
            ListLabelDomItem item = objectCollection.NewItem(index, objType);
            domHandle = item.Handle;
            internalParentComponent = item.Parent;
            objectCollection.Insert(index, this);
            InternalObjectType = objType;
        }

        /// <summary>
        /// Shares the handle and parent of an existing item and does not insert into any
        /// collection.
        /// </summary>
        internal ListLabelDomObjectBase(string objectType, ListLabelDomItem item) : base(item.Parent, item.Handle) 
        {
            InternalObjectType = objectType;
        }

        #region Extensions

        public string BreakBefore
        {
            get
            {
                // BreakBefore, Condition and Locked tolerate objects that lack the property. Both
                // exceptions make the getter return an empty string and the setter do nothing. The
                // other properties let these exceptions propagate.
                try
                {
                    return GetProperty("BreakBefore");
                }
                catch (LL_InvalidOperation_Exception)
                {
                    return string.Empty;
                }
                catch (LL_UnknownProperty_Exception)
                {
                    return string.Empty;
                }
            }
            set
            {
                try
                {
                    SetProperty("BreakBefore", value);
                }
                catch (LL_InvalidOperation_Exception)
                {
                }
                catch (LL_UnknownProperty_Exception)
                {
                }
            }
        }
        public string Condition
        {
            get
            {
                // The same rule applies here. If the property is missing or the operation is
                // invalid, the read returns empty and the write is dropped silently.
                try
                {
                    return GetProperty("Condition");
                }
                catch (LL_InvalidOperation_Exception)
                {
                    return string.Empty;
                }
                catch (LL_UnknownProperty_Exception)
                {
                    return string.Empty;
                }
            }
            set
            {
                try
                {
                    SetProperty("Condition", value);
                }
                catch (LL_InvalidOperation_Exception)
                {
                }
                catch (LL_UnknownProperty_Exception)
                {
                }
            }
        }

        public string Locked
        {
            get
            {
                // The same tolerance applies here, so an empty result cannot be told apart from a
                // missing property.
                try
                {
                    return GetProperty("Locked");
                }
                catch (LL_InvalidOperation_Exception)
                {
                    return string.Empty;
                }
                catch (LL_UnknownProperty_Exception)
                {
                    return string.Empty;
                }
            }
            set
            {
                try
                {
                    SetProperty("Locked", value);
                }
                catch (LL_InvalidOperation_Exception)
                {
                }
                catch (LL_UnknownProperty_Exception)
                {
                }
            }
        }

        #endregion

        /// <summary>
        /// Holds bookmark definition for this object
        /// </summary>
        public ListLabelDomPropertyBookmark Bookmark
        {
            // ListLabel & Designer DOM do not use [], but ()
            get
            {
                return new ListLabelDomPropertyBookmark(GetObject("Bookmark"));
            }
        }

        /// <summary>
        /// Defines if user is allowed to change contents of this object
        /// </summary>
        public string ReadOnly
        {
            get
            {
                return GetProperty("ReadOnly");
            }
            set
            {
                SetProperty("ReadOnly", value);
            }
        }

        internal int Id
        {
            get
            {
                // Convert.ToInt32 turns a null string into 0, throws FormatException for
                // non-numeric text and throws OverflowException for values outside the int range.
                return Convert.ToInt32(GetProperty("ID"));
            }
        }

        /// <summary>
        /// Defines group for object auto-hide/-show functionality. Objects belonging to
        /// a particular layer will be displayed only if this layer is active/visible.
        /// Layer toggling can be done via Designer script via
        /// <c>report.ScriptContext.ActiveLayers.Add("NewLayer")</c>, layer state is stored
        /// in report instance.
        /// </summary>
        /// <remarks>Layer inheritance (children objects of the current object) is currently
        /// still experimental. Layer emitter object is always automatically added to the page.
        /// Layer ID 0 enables display for this object always.
        /// </remarks>
        public int LayerId
        {
            get
            {
                // The layer is stored as text. Reading goes through Convert.ToInt32, and writing
                // uses the int's ToString.
                return Convert.ToInt32(GetProperty("LayerID"));
            }
            set
            {
                SetProperty("LayerID", value.ToString());
            }
        }

        /// <summary>
        /// Defines group of object, you can exchange the contents of a group with another group
        /// at run-time.
        /// </summary>
        /// <remarks>Group 0 is automatically added with 'normal' content (e.g.objects on the page),
        /// if you use <see cref="LayerId"/> a default group emitter object is automatically added to fulfill
        /// this functionality (only if Property <see cref="LayerId"/> has been set to 0 or greater)</remarks>
        public int GroupId
        {
            get
            {
                // GroupID follows the same string round trip as LayerID.
                return Convert.ToInt32(GetProperty("GroupID"));
            }
            set
            {
                SetProperty("GroupID", value.ToString());
            }
        }

        internal int LinkId
        {
            get
            {
                // LinkID is a parent's ID; 0 means no link (see Unlink).
                return Convert.ToInt32(GetProperty("LinkID"));
            }
            set
            {
                SetProperty("LinkID", value.ToString());
            }
        }

        internal int LinkMode
        {
            get
            {
                return Convert.ToInt32(GetProperty("LinkMode"));
            }
            set
            {
                SetProperty("LinkMode", value.ToString());
            }
        }

        
        /// <summary>
        /// Allows you to set/retrieve the name of the object. Any string is accepted.
        /// </summary>
        public string Name
        {
            get
            {
                return GetProperty("Name");
            }
            set
            {
                SetProperty("Name", value);
            }
        }

        /// <summary>
        /// Reserved for internal use
        /// </summary>
        public string Selected
        {
            get
            {
                return GetProperty("Selected");
            }
            set
            {
                SetProperty("Selected", value);
            }
        }

        internal string ObjectType
        {
            get
            {
                return GetProperty("ObjectType");
            }
        }

        internal string ObjectTypeLLX
        {
            get
            {
                // ObjectTypeLLX is queried only for "LLX" objects. Every other type gets an empty
                // string without touching that property.
                if (ObjectType == "LLX")
                    return GetProperty("ObjectTypeLLX");
                return string.Empty;
            }
        }

        /// <summary>
        /// Holds position information (left, width, top, height) for this object
        /// </summary>
        public ListLabelDomPropertyRect Position
        {
            // ListLabel & Designer DOM do not use [], but ()
            get
            {
                return new ListLabelDomPropertyRect(GetObject("Position"));
            }
        }

        public void Unlink()
        {
            // Only LinkId is cleared. LinkMode keeps whatever value it had.
            LinkId = 0;
        }
        public void LinkTo(ListLabelDomObjectBase parentObject)
        {
            // Links by the parent's native ID and resets LinkMode to 0.
            LinkId = parentObject.Id;
            LinkMode = 0;
        }
        public void LinkTo(ListLabelDomObjectBase parentObject, LlDomVerticalLinkType verticalLinkType, LlDomVerticalSizeAdaptionType verticalSizeAdaptionType)
        {
            // Leaves the horizontal link and size adaption at None.
            LinkTo(parentObject, verticalLinkType, verticalSizeAdaptionType, LlDomHorizontalLinkType.None, LlDomHorizontalSizeAdaptionType.None);
        }
        public void LinkTo(ListLabelDomObjectBase parentObject, LlDomVerticalLinkType verticalLinkType, LlDomVerticalSizeAdaptionType verticalSizeAdaptionType, LlDomHorizontalLinkType horizontalLinkType, LlDomHorizontalSizeAdaptionType horizontalSizeAdaptionType)
        {
            LinkId = parentObject.Id;
            // The four settings are merged with a bitwise OR into one integer. They can only be
            // told apart if each enum's values use bits that the others do not.
            LinkMode = (int)verticalLinkType | (int)verticalSizeAdaptionType | (int)horizontalLinkType | (int)horizontalSizeAdaptionType;
        }

        public void LinkTo(ListLabelDomObjectBase parentObject, int linkMode)
        {
            // The raw mode is stored without any validation.
            LinkId = parentObject.Id;
            LinkMode = linkMode;
        }
    }
}
