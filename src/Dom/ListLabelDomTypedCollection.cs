using System;

namespace evrilix.ListLabel14.Dom.Internal
{
    /// <summary>
    /// Base of the DOM collections whose items are all of one type <typeparamref name="T"/>:
    /// reads the items from the engine, gives typed access by position and a typed enumerator.
    /// </summary>
    public abstract class ListLabelDomTypedCollection<T> : ListLabelDomCollectionBase where T : ListLabelDomItem
    {
        internal ListLabelDomTypedCollection(ListLabelDomItem item) : base(item)
        {
        }

        /// <summary>
        /// Wraps a sub-object of the DOM list as item of this collection.
        /// </summary>
        internal abstract T WrapItem(ListLabelDomItem item);

        /// <summary>
        /// Reads all sub-objects of the DOM list into the collection.
        /// </summary>
        protected override void InitializeList()
        {
            this.Clear();
            int count = this.DomItem.ItemCount;
            for (int index = 0; index < count; index++)
                this.Insert(index, WrapItem(this.DomItem[index]));
        }

        internal void Insert(int index, T item)
        {
            this.List.Insert(index, item);
        }

        /// <summary>
        /// Gets the item at the specified index.
        /// </summary>
        public T this[int index]
        {
            get { return (T)this.List[index]; }
        }

        /// <summary>
        /// Returns an enumerator over the typed items of the collection.
        /// </summary>
        public new ListLabelDomEnumerator<T> GetEnumerator()
        {
            return new ListLabelDomEnumerator<T>(this.InnerList);
        }
    }
}
