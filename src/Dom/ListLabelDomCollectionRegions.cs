using System;
using System.Collections;
using System.CodeDom;
using System.Drawing;
using System.Windows.Forms;

using evrilix.ListLabel14.Dom.Internal;

namespace evrilix.ListLabel14.Dom
{
    /// <summary>
    /// A strongly typed collection that contains all <see cref="ListLabelDomRegion">ListLabelDomRegion</see> objects in the project.
    /// </summary>
    /// <remarks>
    /// <para>You will receive a region collection object via some other List label DOM objects.</para>
    /// <para>Via indexer or the enumerator GetEnumerator of the collection class you can access all ListLabelDomRegion 
    /// objects in the project.</para>
    /// <para>You can alternatively retrieve a ListLabelDomRegion object directly from the project object via:
    /// <see cref="ListLabelDomItem.GetProperty(String)">GetProperty("Region")</see>. This string-based access will 
    /// return the top-most object with the given name or null (Nothing in Visual Basic) if there is no ListLabelDomRegion 
    /// with the specified name.
    /// </para>
    /// </remarks>
     public class ListLabelDomCollectionRegions : ListLabelDomCollectionBase
    {
        internal ListLabelDomCollectionRegions(ListLabelDomItem item) : base(item)
        {
        }

        /// <summary>
        /// A full rebuild clears InnerList directly, because Clear on this class is hidden by a
        /// version that keeps standard regions. Calling that Clear here would leave the standard
        /// region in the list alongside a freshly loaded copy.
        /// </summary>
        protected override void InitializeList()
        {
            // initializes all Regions from Dom interface
            this.InnerList.Clear();
            int count = this.DomItem.ItemCount;
            for (int index = 0; index < count; index++)
            {               
                Insert(index, new ListLabelDomRegion (this.DomItem[index]));
            }
        }

        /// <summary>
        /// Declared with new, so it hides the base Clear rather than overriding it. Only
        /// non-standard regions are removed and the standard region stays. Calls through a
        /// ListLabelDomCollectionBase reference still reach the base Clear.
        /// </summary>
        public new void Clear()
        {
            // Works on a snapshot array, because Remove changes InnerList, and a list must not be
            // modified while it is being enumerated.
            ListLabelDomRegion[] regions = new ListLabelDomRegion[this.InnerList.Count];
            this.InnerList.CopyTo(regions);
            foreach (ListLabelDomRegion region in regions)
            {
                if (!region.IsStandardRegion)
                    Remove(region);
            }
        }

        /// <summary>
        /// Relies on the standard region surviving Clear. It creates source.Count - 1 regions,
        /// reloads, then copies all source.Count items by index. For a source with 3 regions, 2 are
        /// created, and together with the kept standard region the copy pass walks indexes 0 to 2.
        /// </summary>
        public override void CopyFrom(ListLabelDomCollectionBase source)
        {
            if (!ListLabelDomHelper.ObjectsAreOfEqualType(this, source))
            {
                throw new LL_InvalidOperation_Exception("CopyFrom can only be used with equal types.");        
            }
            
            // With exactly one region, clearing is skipped.
            if (this.Count != 1)
                this.Clear();

            // The loop stops one short of source.Count, so the last source item gets no new
            // region. Its details are copied in the second loop into whichever region sits at that
            // index.
            for (int loopIndex = 0; loopIndex < source.Count-1; loopIndex++)
            {
                // adds all non-default Regions to be copied
                this.NewItem(loopIndex, source.GetItem(loopIndex).InternalObjectType);                
            }
            // Reloads so that the list matches the DOM after the new regions were created, before
            // copying by index.
            this.InitializeList();

            // copies all Regions including the default Region
            for (int loopIndex = 0; loopIndex < source.Count; loopIndex++)
            {                
                this.GetItem(loopIndex).CopyFrom(source.GetItem(loopIndex));
            }                        	
        }

        internal void Insert(int index, ListLabelDomRegion region)
        {
            this.List.Insert(index, region);		
        }		

        /// <summary>
        /// For internal usage only. This method is used to create C# or Visual Basic code from a designer template.
        /// </summary>
        internal override void GenerateCode(CodeMemberMethod method, string prefix, ref Hashtable objectNames)
        {
            string objName = "";

            // Emits prefix.Clear() only when there is more than one region. The member is built as
            // a field reference named "Clear()", so the call parentheses come from that name.
            if (this.Count > 1)
            {
                CodeFieldReferenceExpression stmt = new CodeFieldReferenceExpression (
                    new CodeTypeReferenceExpression(prefix), "Clear()");
                    
                method.Statements.Add (stmt);
            }                        

            IEnumerator enumerator = this.GetEnumerator();
            while (enumerator.MoveNext ())
            {                
                // Every region is passed to GenerateCode, but only non-standard ones get a
                // variable declaration.
                ListLabelDomRegion domObject = (ListLabelDomRegion)enumerator.Current;

                // default region should not be included in code generation
                if (!domObject.IsStandardRegion)
                {
                    //Get required object names and insert them into the collection for subsequent accesses
                    objName = ListLabelCodeDomHelper.GetObjectName(domObject, ref objectNames, true);
                    CodeExpressionCollection parameters = null;

                    // Declare the region variable
                    CodeVariableDeclarationStatement varDecl = ListLabelCodeDomHelper.DeclareVariable(domObject.GetType().ToString(), objName, prefix, parameters);
                    
                    if (varDecl != null)
                        method.Statements.Add (varDecl);
                }

                if (domObject!=null)
                    domObject.GenerateCode(method, objName, objectNames);
            }
        }

        public ListLabelDomRegion this[int index]
        {
            get 
            {
                return ((ListLabelDomRegion)(this.List[index]));
            }
        }
        /// <summary>
        /// Creates a new <see cref="ListLabelDomRegion">ListLabelDomRegion</see> in the <see cref="ListLabelDomCollectionRegions">ListLabelDomCollectionRegions</see>  
        /// and returns the reference to it.
        /// </summary>
        /// <returns>A new <see cref="ListLabelDomRegion">ListLabelDomRegion</see> object as reference.</returns>
        public ListLabelDomRegion AddNew()
        {
            return new ListLabelDomRegion (this);
        }

        /// <summary>
        /// Linear scan using ordinal, case-sensitive ==. The first matching region wins, and null
        /// is returned when there is no match.
        /// </summary>
        protected ListLabelDomRegion GetRegion(string regionName)
        {
            foreach (ListLabelDomRegion item in this)  
            {                
                if (item.Name == regionName)
                    return item;
            }
            
            return null;
        }               

        /// <summary>
        /// Gets the <see cref="ListLabelDomRegion">ListLabelDomRegion</see> with the specified name. 
        /// <para>If there is no <see cref="ListLabelDomRegion">ListLabelDomRegion</see> with the specified name, null (Nothing in Visual Basic) is returned.</para> 
        /// <para>This access method works for all titled regions.</para> 
        /// </summary>
        /// <param name="regionName">Name of the region to be accessed</param>
        /// <returns><see cref="ListLabelDomRegion">ListLabelDomRegion</see> with the specified name</returns>
        public ListLabelDomRegion this[string regionName]
        {
            get 
            {
                return GetRegion(regionName);
            }
        }

        /// <summary>
        /// Returns an enumerator that can be used to iterate through the collection.
        /// </summary>
        /// <returns>
        /// An <see cref="ListLabelDomCollectionRegions.ListLabelDomRegionEnumerator">ListLabelDomRegionEnumerator</see> 
        /// that can be used to iterate through all <see cref="ListLabelDomRegion">ListLabelDomRegion</see> items 
        /// in the collection.
        /// </returns>
        public ListLabelDomCollectionRegions.ListLabelDomRegionEnumerator GetEnumerator()
        {
            return new ListLabelDomCollectionRegions.ListLabelDomRegionEnumerator (this);
        }

        /// <summary>
        /// Enables object-specific iterations over the collection. The returned items will not be basic objects
        /// but be of the proper <see cref="ListLabelDomRegion">ListLabelDomRegion</see> type.
        /// </summary>
        public class ListLabelDomRegionEnumerator : IEnumerator
        {
            System.Collections.IEnumerator baseEnumerator;
            IEnumerable temp;

            internal ListLabelDomRegionEnumerator(ListLabelDomCollectionRegions mappings)
            {
                // The cast picks the base collection's IEnumerable enumerator rather than the
                // typed GetEnumerator declared on this class.
                this.temp = ((IEnumerable)(mappings));
                this.baseEnumerator = temp.GetEnumerator();
            }

            public ListLabelDomRegion Current
            {
                get
                {
                    return ((ListLabelDomRegion)(baseEnumerator.Current));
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
