using System;
using System.Collections;
using System.CodeDom;

using evrilix.ListLabel14.Dom.Internal;

namespace evrilix.ListLabel14.Dom
{
    /// <summary>
    /// Base class of every List &amp; Label DOM object. An instance wraps one object of the engine's
    /// project tree (a handle of the job of a <see cref="ListLabel">ListLabel</see> component) and
    /// reads and writes its properties by name, as strings.
    /// </summary>
    /// <remarks>
    /// <para>Sub-objects are reached by name with <see cref="GetObject(String)">GetObject</see>, the items of a
    /// list-like object by position. Unknown names raise <see cref="LL_UnknownProperty_Exception">LL_UnknownProperty_Exception</see>,
    /// operations the engine refuses raise <see cref="LL_InvalidOperation_Exception">LL_InvalidOperation_Exception</see>.</para>
    /// </remarks>
    public class ListLabelDomItem
    {
        /// <summary>
        /// Handle of the engine's DOM object.
        /// </summary>
        protected int domHandle;

        /// <summary>
        /// The component whose job holds the DOM object.
        /// </summary>
        protected ListLabel internalParentComponent;

        private string internalObjectType = string.Empty;

        /// <summary>
        /// For derived classes that create their engine object first and set
        /// <see cref="domHandle">domHandle</see> and <see cref="internalParentComponent">internalParentComponent</see> afterwards.
        /// </summary>
        protected ListLabelDomItem()
        {
        }

        internal ListLabelDomItem(ListLabel parent, int handle)
        {
            this.internalParentComponent = parent;
            this.domHandle = handle;
        }

        /// <summary>
        /// Handle of the engine's DOM object.
        /// </summary>
        internal int Handle
        {
            get { return this.domHandle; }
        }

        /// <summary>
        /// The component whose job holds the DOM object.
        /// </summary>
        internal ListLabel Parent
        {
            get { return this.internalParentComponent; }
        }

        /// <summary>
        /// The engine type the object was created with (e.g. "Text", "Chart", "LLX:LlHTMLObject"), used to
        /// create objects of the same type when collections are copied.
        /// </summary>
        internal string InternalObjectType
        {
            get { return this.internalObjectType; }
            set { this.internalObjectType = value == null ? string.Empty : value; }
        }

        /// <summary>
        /// The core of the parent component; fails when the object is not bound to an engine object.
        /// </summary>
        internal LlCore Core
        {
            get
            {
                if (this.internalParentComponent == null || this.internalParentComponent.Core == null)
                    throw new LL_InvalidOperation_Exception("The DOM object is not bound to a ListLabel job.");
                if (this.domHandle == 0)
                    throw new LL_InvalidOperation_Exception("The DOM object has no engine object (is a project open?).");
                return this.internalParentComponent.Core;
            }
        }

        #region Properties and sub-objects

        /// <summary>
        /// Returns the value of the property with the given name.
        /// </summary>
        /// <param name="propertyName">Name of the property, e.g. "Name" or "Position.Left"</param>
        /// <returns>The value as string</returns>
        public string GetProperty(string propertyName)
        {
            return this.Core.LlDomGetProperty(this.domHandle, propertyName);
        }

        /// <summary>
        /// Sets the value of the property with the given name.
        /// </summary>
        /// <param name="propertyName">Name of the property</param>
        /// <param name="propertyValue">New value (a constant or a formula, as string)</param>
        public void SetProperty(string propertyName, string propertyValue)
        {
            this.Core.LlDomSetProperty(this.domHandle, propertyName, propertyValue);
        }

        /// <summary>
        /// Returns the named sub-object of this object (e.g. "Font", "Frame", "Objects").
        /// </summary>
        /// <param name="objectName">Name of the sub-object</param>
        /// <returns>The sub-object as a plain <see cref="ListLabelDomItem">ListLabelDomItem</see></returns>
        public ListLabelDomItem GetObject(string objectName)
        {
            return new ListLabelDomItem(this.internalParentComponent, this.Core.LlDomGetObject(this.domHandle, objectName));
        }

        /// <summary>
        /// Returns true if this object has a property or a sub-object with the given name.
        /// </summary>
        /// <param name="propertyName">Name of the property or sub-object</param>
        public bool PropertyExists(string propertyName)
        {
            LlCore core = this.Core;
            return core.PropertyExists(this.domHandle, propertyName) || core.ObjectExists(this.domHandle, propertyName);
        }

        /// <summary>
        /// Number of sub-objects (list items) of this object.
        /// </summary>
        internal int ItemCount
        {
            get { return this.Core.LlDomGetSubObjectCount(this.domHandle); }
        }

        /// <summary>
        /// The sub-object (list item) at the given position.
        /// </summary>
        internal ListLabelDomItem this[int index]
        {
            get { return new ListLabelDomItem(this.internalParentComponent, this.Core.LlDomGetSubObject(this.domHandle, index)); }
        }

        /// <summary>
        /// Creates a sub-object (list item) of the given engine type at the given position.
        /// </summary>
        /// <param name="index">Position of the new sub-object</param>
        /// <param name="objectType">Engine type, e.g. "Text"; empty for the list's only item type</param>
        internal ListLabelDomItem CreateSubobject(int index, string objectType)
        {
            ListLabelDomItem item = new ListLabelDomItem(this.internalParentComponent, this.Core.LlDomCreateSubObject(this.domHandle, index, objectType == null ? string.Empty : objectType));
            item.InternalObjectType = objectType;
            return item;
        }

        /// <summary>
        /// Deletes the sub-object (list item) at the given position.
        /// </summary>
        internal void DeleteSubobject(int index)
        {
            this.Core.LlDomDeleteSubObject(this.domHandle, index);
        }

        #endregion

        #region Copy and code generation

        /// <summary>
        /// Copies the settable properties, the sub-objects and the collections of the source object
        /// into this object.
        /// </summary>
        /// <param name="source">An object of the same type</param>
        public virtual void CopyFrom(ListLabelDomItem source)
        {
            if (source == null)
                throw new ArgumentNullException("source");
            if (!ListLabelDomHelper.ObjectsAreOfEqualType(this, source))
                throw new LL_InvalidOperation_Exception("CopyFrom can only be used with equal types.");

            ListLabelDomPropertyWalker.CopyProperties(source, this);
        }

        /// <summary>
        /// For internal usage only. Writes the statements that set this object's properties, sub-objects
        /// and collections, on the variable or member path <paramref name="prefix"/>.
        /// </summary>
        internal virtual void GenerateCode(CodeMemberMethod method, string prefix, Hashtable objectNames)
        {
            ListLabelDomPropertyWalker.WriteProperties(this, method, prefix, objectNames);
        }

        #endregion
    }
}
