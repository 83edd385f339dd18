using System;
using System.Collections;
using System.CodeDom;
using System.Windows.Forms;

using evrilix.ListLabel14.Dom.Internal;

namespace evrilix.ListLabel14.Dom
{
    /// <summary>
    /// A strongly typed collection that contains exactly all <see cref="ListLabelDomTemplate">ListLabelDomTemplate</see> objects in the project.
    /// </summary>
    /// <remarks>
    /// <para>You cannot create a ListLabelDomCollectionTemplates object with the ListLabelDomCollectionTemplates constructor. To get a 
    /// ListLabelDomCollectionTemplates object you have to use the property <see cref="ListLabelDomCollectionProject.Templates">ListLabelDomCollectionProject.Templates</see>.
    /// </para>
    /// <para>Via indexer or the enumerator GetEnumerator of the collection class you can access all ListLabelDomTemplate 
    /// objects in the project.</para>
    /// <para>You can alternatively retrieve a <see cref="ListLabelDomCollectionTemplates">ListLabelDomCollectionTemplates</see> object directly from the project object via:
    /// <see cref="ListLabelDomItem.GetObject(String)">GetObject("Templates")</see>. 
    /// This string-based access will always return the top-most object with the given name or null (Nothing in Visual Basic) if there is 
    /// no ListLabelDomCollectionTemplates with the specified name.
    /// </para>
    /// </remarks>
    public class ListLabelDomCollectionTemplates : ListLabelDomCollectionBase
    {
        internal ListLabelDomCollectionTemplates(ListLabelDomItem item) : base(item)
        {
        }

        /// <summary>
        /// Reloads the templates from the DOM item. Clearing first prevents duplicates on repeated
        /// calls, and list index i matches DOM child i.
        /// </summary>
        protected override void InitializeList()
        {
            // initializes section list from Dom interface			
            this.Clear();	

            int count = this.DomItem.ItemCount;			
            for (int index = 0; index < count; index++)
            {				
                // One ListLabelDomTemplate per DOM child, in DOM order. With ItemCount 0 the
                // collection stays empty.
                this.Insert(index, new ListLabelDomTemplate(this.DomItem[index]));
            }
        }

        internal void Insert(int index, ListLabelDomTemplate template)
        {
            this.List.Insert(index, template);		
        }		

        /// <summary>
        /// Gets the <see cref="ListLabelDomTemplate">ListLabelDomTemplate</see> at the specified index. 
        /// </summary>
        public ListLabelDomTemplate this[int index]
        {
            get 
            {
                return ((ListLabelDomTemplate)(this.List[index]));
            }
        }

        /// <summary>
        /// Returns an enumerator that can be used to iterate through the collection.
        /// </summary>
        /// <returns>
        /// An <see cref="ListLabelDomCollectionTemplates.ListLabelDomTemplateEnumerator">ListLabelDomTemplateEnumerator</see> 
        /// that can be used to iterate through all <see cref="ListLabelDomTemplate">ListLabelDomTemplate</see> items 
        /// in the collection.
        /// </returns>
        public ListLabelDomCollectionTemplates.ListLabelDomTemplateEnumerator GetEnumerator()
        {
            return new ListLabelDomCollectionTemplates.ListLabelDomTemplateEnumerator (this);
        }

        /// <summary>
        /// Enables object-specific iterations over the collection. The returned items will not be basic objects
        /// but be of the proper <see cref="ListLabelDomTemplate">ListLabelDomTemplate</see> type.
        /// </summary>
        public class ListLabelDomTemplateEnumerator : IEnumerator
        {
            System.Collections.IEnumerator baseEnumerator;
            IEnumerable temp;

            internal ListLabelDomTemplateEnumerator(ListLabelDomCollectionTemplates mappings)
            {
                // The cast goes to the base collection's IEnumerable implementation. The typed
                // GetEnumerator would otherwise bind to the hiding method and build another
                // wrapper.
                this.temp = ((IEnumerable)(mappings));
                this.baseEnumerator = temp.GetEnumerator();
            }

            public ListLabelDomTemplate Current
            {
                get
                {
                    // Templates enter the list only through the typed Insert, so the cast holds.
                    // Other objects in the list throw InvalidCastException.
                    return ((ListLabelDomTemplate)(baseEnumerator.Current));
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
            /// Forwards to the same enumerator as the public MoveNext, so interface and typed
            /// callers share one position.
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
