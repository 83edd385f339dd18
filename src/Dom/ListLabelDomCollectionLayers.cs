using System;
using System.Collections;
using System.CodeDom;
using System.Windows.Forms;

using evrilix.ListLabel14.Dom.Internal;

namespace evrilix.ListLabel14.Dom
{
    /// <summary>
    /// A strongly typed collection that contains all <see cref="ListLabelDomLayer">ListLabelDomLayer</see> objects in the project.
    /// </summary>
    /// <remarks>
    /// <para>You will receive a layer collection object via some other List label DOM objects.</para>
    /// <para>Via indexer or the enumerator GetEnumerator of the collection class you can access all ListLabelDomLayer 
    /// objects in the project.</para>
    /// <para>You can alternatively retrieve a ListLabelDomLayer object directly from the project object via:
    /// <see cref="ListLabelDomItem.GetProperty(String)">GetProperty("Layer")</see>. This string-based access will 
    /// return the top-most object with the given name or null (Nothing in Visual Basic) if there is no ListLabelDomLayer 
    /// with the specified name.
    /// </para>
    /// </remarks>
     public class ListLabelDomCollectionLayers : ListLabelDomCollectionBase
    {
        internal ListLabelDomCollectionLayers(ListLabelDomItem item) : base(item)
        {
        }

        protected override void InitializeList()
        {
            // initializes all Layers from Dom interface
            this.Clear();
            int count = this.DomItem.ItemCount;
            for (int index = 0; index < count; index++)
            {               
                Insert(index, new ListLabelDomLayer (this.DomItem[index]));
            }
        }
        
        /// <summary>
        /// Copies in two passes. The first pass creates one layer per non-template source layer and
        /// reloads. The second pass copies the details into those new layers.
        /// </summary>
        public override void CopyFrom(ListLabelDomCollectionBase source)
        {
             if (!ListLabelDomHelper.ObjectsAreOfEqualType(this, source))
             {
                throw new LL_InvalidOperation_Exception("CopyFrom can only be used with equal types.");        
             }

             ListLabelDomCollectionLayers layers = source as ListLabelDomCollectionLayers;
             
             // Clearing is skipped when the collection is already empty.
             if (this.Count != 0)
                this.Clear();

             // index counts only the created layers, so target positions are dense while source
             // positions skip templates. For a source of [normal, template, normal], target 0 and
             // 1 are created from source 0 and 2.
             int index = 0;
             // Only a FromTemplate value of exactly "True" marks a template layer. The comparison
             // is ordinal, so "true", an empty string or null all count as non-template.
             for (int loopIndex = 0; loopIndex < source.Count; loopIndex++)
             {
                // only inserting non-template layers
                if (layers[loopIndex].FromTemplate != "True")
                {                                            
                    this.NewItem(index, source.GetItem(loopIndex).InternalObjectType);
                    index++;
                }
             }
             // reinit the object because the object is changed by deletions and additions
             this.InitializeList();

            // The second pass must apply the same filter as the first, so that target index i
            // refers to the layer created from the matching source layer.
            index = 0;
             for (int loopIndex = 0; loopIndex < source.Count; loopIndex++)
             {
                 // only inserting non-template layers
                 if (layers[loopIndex].FromTemplate != "True")
                 {
                     GetItem(index).CopyFrom(source.GetItem(loopIndex));
                     index++;
                 }
             }
		
        }

        internal void Insert(int index, ListLabelDomLayer layer)
        {
            this.List.Insert(index, layer);		
        }		

        /// <summary>
        /// Gets the <see cref="ListLabelDomLayer">ListLabelDomLayer</see> at the specified index. 
        /// </summary>
        public ListLabelDomLayer this[int index]
        {
            get 
            {
                return ((ListLabelDomLayer)(this.List[index]));
            }
        }

        /// <summary>
        /// Linear scan in list order using ordinal, case-sensitive ==. The first layer with a
        /// matching name wins, and null is returned when none matches.
        /// </summary>
        protected ListLabelDomLayer GetLayer(string layerName)
        {
            foreach (ListLabelDomLayer item in this)  
            {                
                if (item.Name == layerName)
                    return item;
            }
            
            return null;
        }               

        /// <summary>
        /// Gets the <see cref="ListLabelDomLayer">ListLabelDomLayer</see> with the specified name. 
        /// <para>If there is no <see cref="ListLabelDomLayer">ListLabelDomLayer</see> with the specified name, null (Nothing in Visual Basic) is returned.</para> 
        /// <para>This access method works for all titled layers.</para> 
        /// </summary>
        /// <param name="layerName">Name of the layer to be accessed</param>
        /// <returns><see cref="ListLabelDomLayer">ListLabelDomLayer</see> with the specified name</returns>
        public ListLabelDomLayer this[string layerName]
        {
            get 
            {
                return GetLayer(layerName);
            }
        }

        /// <summary>
        /// Returns an enumerator that can be used to iterate through the collection.
        /// </summary>
        /// <returns>
        /// An <see cref="ListLabelDomCollectionLayers.ListLabelDomLayerEnumerator">ListLabelDomLayerEnumerator</see> 
        /// that can be used to iterate through all <see cref="ListLabelDomLayer">ListLabelDomLayer</see> items 
        /// in the collection.
        /// </returns>
        public ListLabelDomCollectionLayers.ListLabelDomLayerEnumerator GetEnumerator()
        {
            return new ListLabelDomCollectionLayers.ListLabelDomLayerEnumerator (this);
        }

        /// <summary>
        /// Enables object-specific iterations over the collection. The returned items will not be basic objects
        /// but be of the proper <see cref="ListLabelDomLayer">ListLabelDomLayer</see> type.
        /// </summary>
        public class ListLabelDomLayerEnumerator : IEnumerator
        {
            System.Collections.IEnumerator baseEnumerator;
            IEnumerable temp;

            internal ListLabelDomLayerEnumerator(ListLabelDomCollectionLayers mappings)
            {
                // The cast selects the base collection's IEnumerable enumerator. The typed
                // GetEnumerator on this class would otherwise be chosen and return a new wrapper.
                this.temp = ((IEnumerable)(mappings));
                this.baseEnumerator = temp.GetEnumerator();
            }

            public ListLabelDomLayer Current
            {
                get
                {
                    // The cast holds for layers inserted through Insert. Other objects in the list
                    // throw InvalidCastException.
                    return ((ListLabelDomLayer)(baseEnumerator.Current));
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
