using System.Collections;
using System.CodeDom;
using System.Windows.Forms;

using evrilix.ListLabel14.Dom.Internal;

namespace evrilix.ListLabel14.Dom
{
    /// <summary>
    /// A strongly typed collection that contains exactly all <see cref="ListLabelDomProjectParameter">ListLabelDomProjectParameters</see> objects contained in the 
    /// <see cref="ListLabelDomCollectionProject">ListLabelDomCollectionProject</see>
    /// </summary>
    /// <remarks>
    /// <para>You cannot create a ListLabelDomCollectionProjectParameters object with the 
    /// <see cref="ListLabelDomCollectionProjectParameters">ListLabelDomCollectionProjectParameters</see> constructor. To get a 
    /// ListLabelDomCollectionProjectParameters object you have to use the property <see cref="ListLabelDomCollectionProject.Parameters">ListLabelDomCollectionProject.Parameters</see>.
    /// </para>
    /// <para>Via indexer or the enumerator GetEnumerator of the collection class you can access all ListLabelDomProjectParameters 
    /// objects in the section.</para>
    /// <para>You can also query the Parameters object directly using a string-based index 
    /// to retrieve a named parameter.</para>
    /// </remarks>
    public class ListLabelDomCollectionProjectParameters : ListLabelDomCollectionBase
    {
        internal ListLabelDomCollectionProjectParameters(ListLabelDomItem item) : base(item)
        {
        }

        /// <summary>
        /// Each wrapper is given the Name read from its DOM child at load time. Name-based lookups
        /// below compare against the wrapper's Name.
        /// </summary>
        protected override void InitializeList()
        {
            // initializes Parameters list from Dom interface
            this.Clear();
            int count = this.DomItem.ItemCount;
            for (int index = 0; index < count; index++)
            {
                // The DOM child is indexed twice, once for the wrapper and once for its "Name",
                // and both refer to the same position.
                this.Insert(index, new ListLabelDomProjectParameter(this.DomItem[index], DomItem[index].GetProperty("Name")));
            }
        }

        internal void Insert(int index, ListLabelDomProjectParameter line)
        {
            this.List.Insert(index, line);		
        }		

        /// <summary>
        /// Gets the <see cref="ListLabelDomProjectParameter">ListLabelDomProjectParameter</see> at the specified index. 
        /// </summary>
        public ListLabelDomProjectParameter this[int index]
        {
            get 
            {
                return ((ListLabelDomProjectParameter)(this.List[index]));
            }
        }
        
        /// <summary>
        /// Returns the <see cref="ListLabelDomProjectParameter">ListLabelDomProjectParameter</see> with 
        /// the specified Name. 
        /// </summary>
        public ListLabelDomProjectParameter this[string itemName]
        {
            get
            {
                return GetItem(itemName);
            }
        }

        /// <summary>
        /// Linear scan in list order. The first parameter whose Name equals itemName under ordinal,
        /// case-sensitive comparison wins, so later parameters with the same name cannot be reached
        /// by name. Returns null when nothing matches.
        /// </summary>
        private ListLabelDomProjectParameter GetItem(string itemName)
        {
            foreach (ListLabelDomProjectParameter item in this)  
            {                
                if (item.Name == itemName)
                    return item;
            }
            
            return null;
        }

        /// <summary>
        /// Returns an enumerator that can be used to iterate through the collection.
        /// </summary>
        /// <returns>
        /// An <see cref="ListLabelDomCollectionProjectParameters.ListLabelDomProjectParameterEnumerator">ListLabelDomProjectParameterEnumerator</see> 
        /// that can be used to iterate through all <see cref="ListLabelDomProjectParameter">ListLabelDomProjectParameters</see> objects 
        /// in the collection.
        /// </returns>
        public ListLabelDomCollectionProjectParameters.ListLabelDomProjectParameterEnumerator GetEnumerator()
        {
            return new ListLabelDomCollectionProjectParameters.ListLabelDomProjectParameterEnumerator (this);
        }

        /// <summary>
        /// Enables object-specific iterations over the collection. The returned items will not be basic objects, 
        /// but typed as <see cref="ListLabelDomProjectParameter">ListLabelDomProjectParameter</see>.
        /// </summary>
        public class ListLabelDomProjectParameterEnumerator : IEnumerator
        {
            System.Collections.IEnumerator baseEnumerator;
            IEnumerable temp;

            internal ListLabelDomProjectParameterEnumerator(ListLabelDomCollectionProjectParameters mappings)
            {
                // Casting to IEnumerable gives the base collection's enumerator. The typed
                // GetEnumerator would otherwise be chosen and build a wrapper again.
                this.temp = ((IEnumerable)(mappings));
                this.baseEnumerator = temp.GetEnumerator();
            }

            /// <summary>
            /// Returns the current element in the enumeration.
            /// </summary>
            /// <remarks>You must use the <see cref="ListLabelDomCollectionProjectParameters.GetEnumerator">GetEnumerator</see> method to start the enumeration before calling 
            /// Current.</remarks>
            public ListLabelDomProjectParameter Current
            {
                get
                {
                    // Parameters are only added through the typed Insert, so this cast matches
                    // them. Anything else fails with InvalidCastException.
                    return ((ListLabelDomProjectParameter)(baseEnumerator.Current));
                }
            }

            object IEnumerator.Current
            {
                get
                {
                    return baseEnumerator.Current;
                }
            }

            /// <summary>
            /// Returns true if there is at least one more element in the enumeration, otherwise false.
            /// </summary>
            public bool MoveNext()
            {
                return baseEnumerator.MoveNext();
            }

            /// <summary>
            /// Same underlying enumerator as the public MoveNext, so both paths advance one shared
            /// position.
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
