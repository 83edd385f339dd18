using System.Collections;
using System.CodeDom;
using System.Windows.Forms;

using evrilix.ListLabel14.Dom.Internal;

namespace evrilix.ListLabel14.Dom
{
    /// <summary>
    /// A strongly typed collection that contains exactly all <see cref="ListLabelDomPropertyChartConditionalColor">ListLabelDomPropertyChartConditionalColor</see> objects contained in the chart table section.
    /// </summary>
    /// <remarks>
    /// <para>You cannot create a ListLabelDomCollectionChartConditionalColors object with the ListLabelDomCollectionChartConditionalColors constructor. To get a 
    /// ListLabelDomCollectionChartConditionalColors object you have to use the property <see cref="ListLabelDom.TableSections">ListLabelDom.TableSections</see>.
    /// </para>
    /// <para>Via indexer or the enumerator GetEnumerator of the collection class you can access all ListLabelDomPropertyChartConditionalColor 
    /// objects in the table section.</para>
    /// </remarks>
    public class ListLabelDomCollectionChartConditionalColors : ListLabelDomCollectionBase
    {
        /// <summary>
        /// Wraps a DOM item whose children are the conditional colors; the typed items are only
        /// built when InitializeList runs.
        /// </summary>
        internal ListLabelDomCollectionChartConditionalColors(ListLabelDomItem item) : base(item)
        {
        }

        /// <summary>
        /// Rebuilds the list from the DOM item. It clears first so that repeated calls do not
        /// append duplicates, and list index i always matches DOM child i.
        /// </summary>
        protected override void InitializeList()
        {			
            // initializes line section list from Dom interface
            this.Clear();

            int count = this.DomItem.ItemCount;			
            for (int index = 0; index < count; index++)
            {				
                // Inserting at the running index keeps DOM order. With ItemCount 0 the loop does
                // not run and the list stays empty.
                this.Insert(index, new ListLabelDomPropertyChartConditionalColor(this.DomItem[index]));
            }			
        }

        internal void Insert(int index, ListLabelDomPropertyChartConditionalColor template)
        {
            this.List.Insert(index, template);		
        }		

        /// <summary>
        /// Gets the <see cref="ListLabelDomPropertyChartConditionalColor">ListLabelDomPropertyChartConditionalColor</see> at the specified index. 
        /// </summary>
        public ListLabelDomPropertyChartConditionalColor this[int index]
        {
            get 
            {
                return ((ListLabelDomPropertyChartConditionalColor)(this.List[index]));
            }
        }

        /// <summary>
        /// Returns an enumerator that can be used to iterate through the collection.
        /// </summary>
        /// <returns>
        /// An <see cref="ListLabelDomCollectionChartConditionalColors.ListLabelDomChartConditionalColorsEnumerator">ListLabelDomChartConditionalColorsEnumerator</see> 
        /// that can be used to iterate through all <see cref="ListLabelDomPropertyChartConditionalColor">ListLabelDomPropertyChartConditionalColor</see> items 
        /// in the collection.
        /// </returns>
        public ListLabelDomCollectionChartConditionalColors.ListLabelDomChartConditionalColorsEnumerator GetEnumerator()
        {
            return new ListLabelDomCollectionChartConditionalColors.ListLabelDomChartConditionalColorsEnumerator (this);
        }

        /// <summary>
        /// Enables object-specific iterations over the collection. The returned items will not be basic objects
        /// but be of the proper <see cref="ListLabelDomPropertyChartConditionalColor">ListLabelDomPropertyChartConditionalColor</see> type.
        /// </summary>
        public class ListLabelDomChartConditionalColorsEnumerator : IEnumerator
        {
            System.Collections.IEnumerator baseEnumerator;
            IEnumerable temp;

            internal ListLabelDomChartConditionalColorsEnumerator(ListLabelDomCollectionChartConditionalColors mappings)
            {
                // The cast routes to the base collection's IEnumerable implementation. Calling
                // GetEnumerator on the typed reference would bind to the hiding method above and
                // build another wrapper instead of the list enumerator.
                this.temp = ((IEnumerable)(mappings));
                this.baseEnumerator = temp.GetEnumerator();
            }

            public ListLabelDomPropertyChartConditionalColor Current
            {
                get
                {
                    // Items only enter the list through the typed Insert, so this cast holds for
                    // items added by this class. Any other object in the list throws
                    // InvalidCastException here.
                    return ((ListLabelDomPropertyChartConditionalColor)(baseEnumerator.Current));
                }
            }

            object IEnumerator.Current
            {
                get
                {
                    return baseEnumerator.Current;
                }
            }

            public bool MoveNext()
            {
                return baseEnumerator.MoveNext();
            }

            /// <summary>
            /// Forwards to the same underlying enumerator as the public MoveNext, so typed and
            /// interface callers share one position.
            /// </summary>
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
