using System;
using System.Collections;
using System.CodeDom;
using System.Windows.Forms;

using evrilix.ListLabel14.Dom.Internal;

namespace evrilix.ListLabel14.Dom
{
    /// <summary>
    /// A strongly typed collection that contains ALL <see cref="ListLabelDomChartRow">ListLabelDomChartRows</see> contained in the table section.
    /// </summary>
    /// <remarks>
    /// <para>You cannot create a <see cref="ListLabelDomCollectionChartRows">ListLabelDomCollectionChartRows</see> object with the <see cref="ListLabelDomCollectionChartRows">ListLabelDomCollectionChartRows</see> constructor. To get a 
    /// ListLabelDomCollectionChartRows object you have to use the property <see cref="ListLabelDomItem.Item[String]">ListLabelDomItem.Item[String]</see> with the 
    /// argument "ChartSections". The resulting object then has a property Rows, that returns this collection.</para>
    /// <para>Via indexer or the enumerator GetEnumerator of the collection class you can access all 
    /// <see cref="ListLabelDomChartRow">ListLabelDomChartRows</see> objects in the table.</para>
    /// </remarks>
    public class ListLabelDomCollectionChartRows : ListLabelDomCollectionBase
    {
        internal ListLabelDomCollectionChartRows(ListLabelDomItem item) : base(item)
        {
        }

        /// <summary>
        /// Reloads all chart rows from the DOM item. Clearing first makes repeated calls
        /// idempotent, and each list position matches the DOM child at the same index.
        /// </summary>
        protected override void InitializeList()
        {			
            // initializes line section list from Dom interface
            this.Clear();

            int count = this.DomItem.ItemCount;			
            for (int index = 0; index < count; index++)
            {				
                // One ListLabelDomChartRow wrapper per DOM child, in DOM order. An ItemCount of 0
                // leaves the collection empty.
                this.Insert(index, new ListLabelDomChartRow(this.DomItem[index]));
            }			
        }

        internal void Insert(int index, ListLabelDomChartRow var)
        {
            this.List.Insert(index, var);		
        }		

        /// <summary>
        /// Gets the <see cref="ListLabelDomChartRow">ListLabelDomChartRow</see> at the specified index. 
        /// </summary>
        public ListLabelDomChartRow this[int index]
        {
            get 
            {
                return ((ListLabelDomChartRow)(this.List[index]));
            }
        }

        /// <summary>
        /// Returns an enumerator that can be used to iterate through the collection.
        /// </summary>
        /// <returns>
        /// An <see cref="ListLabelDomCollectionChartRows.ListLabelDomChartRowEnumerator">ListLabelDomChartRowEnumerator</see> 
        /// that can be used to iterate through all <see cref="ListLabelDomChartRow">ListLabelDomChartRow</see> objects 
        /// in the collection.
        /// </returns>
        public ListLabelDomCollectionChartRows.ListLabelDomChartRowEnumerator GetEnumerator()
        {
            return new ListLabelDomCollectionChartRows.ListLabelDomChartRowEnumerator (this);
        }

        /// <summary>
        /// Enables object-specific iterations over the collection. The returned items will not be basic objects
        /// but be of the proper type, e.g. ListLabelDomChartRow.
        /// </summary>
        public class ListLabelDomChartRowEnumerator : IEnumerator
        {
            System.Collections.IEnumerator baseEnumerator;
            IEnumerable temp;

            internal ListLabelDomChartRowEnumerator(ListLabelDomCollectionChartRows mappings)
            {
                // Casting to IEnumerable picks the base collection's interface enumerator. Without
                // the cast the call would resolve to the typed GetEnumerator and return a new
                // wrapper rather than the list enumerator.
                this.temp = ((IEnumerable)(mappings));
                this.baseEnumerator = temp.GetEnumerator();
            }

            public ListLabelDomChartRow Current
            {
                get
                {
                    // The cast succeeds for every row inserted through Insert. Anything else
                    // stored in the list fails here with InvalidCastException.
                    return ((ListLabelDomChartRow)(baseEnumerator.Current));
                }
            }

            object IEnumerator.Current
            {
                get
                {
                    // The untyped Current returns the item without a cast, so it never throws for
                    // a mismatched type.
                    return baseEnumerator.Current;
                }
            }

            public bool MoveNext()
            {
                return baseEnumerator.MoveNext();
            }

            bool IEnumerator.MoveNext()
            {
                return baseEnumerator.MoveNext();
            }

            public void Reset()
            {
                baseEnumerator.Reset();
            }

            void IEnumerator.Reset()
            {
                baseEnumerator.Reset();
            }
        }
    }
}
