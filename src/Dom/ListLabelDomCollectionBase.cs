using System;
using System.Collections;
using System.CodeDom;

namespace evrilix.ListLabel14.Dom
{
    /// <summary>
    /// Base class of the strongly typed DOM collections. A collection wraps a list-like DOM object
    /// (e.g. the project's "Objects") and holds one wrapper per sub-object, in the engine's order.
    /// </summary>
    /// <remarks>
    /// <para>Removing an item (<see cref="Remove">Remove</see>, RemoveAt) or clearing the collection
    /// deletes the matching sub-objects in the project as well.</para>
    /// </remarks>
    public abstract class ListLabelDomCollectionBase : CollectionBase
    {
        /// <summary>
        /// The list-like DOM object whose sub-objects this collection holds.
        /// </summary>
        protected ListLabelDomItem domItem;

        internal ListLabelDomCollectionBase(ListLabelDomItem item)
        {
            if (item == null)
                throw new ArgumentNullException("item");
            this.domItem = item;
            // This runs the derived override before the derived constructor body, so
            // InitializeList may use only DomItem, not fields the subclass sets itself.
            InitializeList();
        }

        /// <summary>
        /// The list-like DOM object whose sub-objects this collection holds.
        /// </summary>
        internal ListLabelDomItem DomItem
        {
            get { return this.domItem; }
        }

        /// <summary>
        /// Reads the sub-objects of <see cref="DomItem">DomItem</see> into the collection.
        /// </summary>
        protected abstract void InitializeList();

        /// <summary>
        /// Creates a new sub-object of the given engine type at the given position of the DOM list.
        /// The caller inserts its wrapper into the collection.
        /// </summary>
        /// <param name="index">Position of the new sub-object</param>
        /// <param name="objectType">Engine type, e.g. "Text"; empty for the list's only item type</param>
        internal ListLabelDomItem NewItem(int index, string objectType)
        {
            return this.domItem.CreateSubobject(index, objectType);
        }

        /// <summary>
        /// Returns the item at the given position as <see cref="ListLabelDomItem">ListLabelDomItem</see>.
        /// </summary>
        public ListLabelDomItem GetItem(int index)
        {
            ListLabelDomItem item = this.List[index] as ListLabelDomItem;
            if (item == null)
                throw new LL_InvalidOperation_Exception("The items of this collection are no DOM objects.");
            return item;
        }

        /// <summary>
        /// Removes the item from the collection and deletes it in the project.
        /// </summary>
        public void Remove(ListLabelDomItem item)
        {
            int index = this.List.IndexOf(item);
            if (index < 0)
                throw new ArgumentException("The item is not part of this collection.", "item");
            this.RemoveAt(index);
        }

        /// <summary>
        /// Deletes the sub-object of a removed item in the project.
        /// </summary>
        protected override void OnRemove(int index, object value)
        {
            // CollectionBase calls OnRemove before taking the item out of InnerList, so if
            // DeleteSubobject throws, the wrapper stays in the collection.
            this.domItem.DeleteSubobject(index);
            base.OnRemove(index, value);
        }

        /// <summary>
        /// Deletes the sub-objects of all items in the project before the collection is emptied.
        /// </summary>
        protected override void OnClear()
        {
            // Deletes from the highest index down, so removing one sub-object never shifts the
            // ones still to be deleted onto other indices.
            for (int index = this.InnerList.Count - 1; index >= 0; index--)
                this.domItem.DeleteSubobject(index);
            base.OnClear();
        }

        /// <summary>
        /// Replaces the items of this collection by copies of the items of the source collection.
        /// </summary>
        /// <param name="source">A collection of the same type</param>
        public virtual void CopyFrom(ListLabelDomCollectionBase source)
        {
            // Checked before anything is cleared, so a source of another type leaves this
            // collection unchanged.
            if (!ListLabelDomHelper.ObjectsAreOfEqualType(this, source))
                throw new LL_InvalidOperation_Exception("CopyFrom can only be used with equal types.");

            // Clear also deletes every existing sub-object in the project, and it leaves InnerList
            // empty, so the first reread starts from nothing.
            this.Clear();
            // Sub-objects are created at the source's indices, so item i of the copy matches item
            // i of the source in the loops below.
            for (int index = 0; index < source.Count; index++)
                this.NewItem(index, source.GetItem(index).InternalObjectType);

            // reread the wrappers, now of the types the engine reports
            this.InitializeList();

            for (int index = 0; index < source.Count; index++)
                this.GetItem(index).CopyFrom(source.GetItem(index));

            // a page object's link names its target by ID: link the copy to the copy of the target
            for (int index = 0; index < source.Count; index++)
            {
                ListLabelDomObjectBase linked = source.GetItem(index) as ListLabelDomObjectBase;
                // A LinkId of 0 is treated as no link.
                if (linked == null || linked.LinkId == 0)
                    continue;
                for (int target = 0; target < source.Count; target++)
                {
                    // The target is found by Id in the source, and the link is set between the
                    // copies at the same two indices.
                    if (((ListLabelDomObjectBase)source.GetItem(target)).Id == linked.LinkId)
                        ((ListLabelDomObjectBase)this.GetItem(index)).LinkTo((ListLabelDomObjectBase)this.GetItem(target), linked.LinkMode);
                }
            }

            // reread once more: copying can change an item's kind (an input object's InputObjectType)
            this.InnerList.Clear();
            this.InitializeList();
        }

        /// <summary>
        /// For internal usage only. Writes the statements that create every item of the collection
        /// (on the collection expression <paramref name="prefix"/>) and set its properties.
        /// </summary>
        internal virtual void GenerateCode(CodeMemberMethod method, string prefix, ref Hashtable objectNames)
        {
            foreach (object entry in this.List)
            {
                ListLabelDomItem item = entry as ListLabelDomItem;
                // Entries that are not DOM items produce no code.
                if (item == null)
                    continue;

                string objectName = ListLabelCodeDomHelper.GetObjectName(item, ref objectNames, true);
                method.Statements.Add(ListLabelCodeDomHelper.DeclareVariable(
                    item.GetType().ToString(), objectName, prefix, ListLabelDomHelper.GetCreationParameters(item, prefix)));
                item.GenerateCode(method, objectName, objectNames);
            }
        }
    }
}
