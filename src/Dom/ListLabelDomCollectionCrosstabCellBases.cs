using System;
using System.Collections;
using System.CodeDom;

namespace evrilix.ListLabel14.Dom
{
    /// <summary>
    /// A strongly typed collection that contains exactly all 
    /// <see cref="ListLabelDomCrosstabCellBase">ListLabelDomCrosstabCellBase</see> 
    /// objects contained in the crosstab cells collection.
    /// </summary>
    /// <remarks>
    /// <para>You cannot create a <see cref="ListLabelDomCollectionCrosstabCellBases">ListLabelDomCollectionCrosstabCellBases</see>
    /// object with the <see cref="ListLabelDomCollectionCrosstabCellBases">ListLabelDomCollectionCrosstabCellBases</see> 
    /// constructor. It's returned by the <see cref="ListLabelDomPropertyTableCrosstabAreaGroup">ListLabelDomPropertyTableCrosstabAreaGroup</see> and by the 
    /// <see cref="ListLabelDomPropertyTableCrosstabAreaSum">ListLabelDomPropertyTableCrosstabAreaSum</see> classes.</para>
    /// <para>Via indexer or the enumerator GetEnumerator of the collection class you can access all 
    /// <see cref="ListLabelDomCrosstabCellBase">ListLabelDomCrosstabCellBase</see> 
    /// objects in the table.</para>
    /// <para>You can alternatively retrieve a <see cref="ListLabelDomCrosstabCellBase">ListLabelDomCrosstabCellBase</see> object directly from the project object via:
    /// <see cref="ListLabelDomItem.GetProperty(String)">GetProperty("CrosstabGroupcells")</see> or
    /// <see cref="ListLabelDomItem.GetObject(String)">GetObject("CrosstabSumcells")</see>. 
    /// This string-based access will always return the top-most object with the given name or null (Nothing in Visual Basic) if there is 
    /// no ListLabelDomCellBase with the specified name.
    /// </para>
    /// </remarks>
    public class ListLabelDomCollectionCrosstabCellBases : ListLabelDomCollectionBase
    {
        /// <summary>
        /// Field initializers run before the base constructor, so any InitializeList call made
        /// before the constructor body sees Unknown and returns without touching the list.
        /// </summary>
        ListLabelDomEnumCrosstabCellType cellType = ListLabelDomEnumCrosstabCellType.Unknown;

        internal ListLabelDomCollectionCrosstabCellBases(ListLabelDomItem item, ListLabelDomEnumCrosstabCellType type) : base(item)
        {
            this.cellType = type;
            // Loads the cells now that cellType is set; any earlier call was a no-op because of
            // the Unknown guard.
            InitializeList();
        }

        /// <summary>
        /// Copies ListLabelDomCollectionCrosstabCellBases collections with references to objects.
        /// </summary>
        public override void CopyFrom(ListLabelDomCollectionBase source)
        {
            // Mixing collection types is rejected before anything is copied, so a failed call
            // leaves this collection unchanged.
            if (!ListLabelDomHelper.ObjectsAreOfEqualType(this, source))
            {
                throw new LL_InvalidOperation_Exception("CopyFrom can only be used with equal types.");        
            }

            // Copies cell by cell in place, and no cells are added or removed. This collection
            // therefore needs at least source.Count cells, matched by position.
            for (int loopIndex = 0; loopIndex < source.Count; loopIndex++)
            {
                // do the deep copy to copy all details of the cells
                this.GetItem(loopIndex).CopyFrom(source.GetItem(loopIndex));
            }
        }

        /// <summary>
        /// Creates a strongly typed code expression for this collection.
        /// </summary>
        internal override void GenerateCode(CodeMemberMethod method, string prefix, ref Hashtable objectNames)
        {
            // For each cell this emits a typed variable declaration, then an assignment that casts
            // prefix[i] to the cell's runtime type. The cell then emits its own settings under
            // that variable name.
            IEnumerator enumerator = this.GetEnumerator();				
            // count is the zero-based position of the current cell. It is read into the indexer
            // expression before being incremented, so the third cell is emitted as prefix[2].
            int count = 0;
            while (enumerator.MoveNext ())
            {							
                ListLabelDomItem domObject = (ListLabelDomItem)enumerator.Current;

                //Get required object names and insert them into the collection for subsequent accesses
                string objectName = ListLabelCodeDomHelper.GetObjectName(domObject, ref objectNames, true);

                // variables needs to be NEW initialized because it's not initialized
                CodeTypeReference objRef = new CodeTypeReference (domObject.GetType());
                CodeVariableDeclarationStatement declaration = new CodeVariableDeclarationStatement(objRef, objectName);
                method.Statements.Add (declaration);
		
                // The index is written as a snippet of the number's text, so the generated source
                // contains a literal index such as 0, 1 or 2.
                CodeCastExpression castcode = new CodeCastExpression (
                    domObject.GetType(), 
                    new CodeIndexerExpression (
                    new CodeVariableReferenceExpression (prefix), 
                    new CodeExpression[] {                                              
                                         new CodeSnippetExpression((count).ToString()),
                                         }));

                //assign value 
                ListLabelCodeDomHelper.WriteValue(
                    method, 
                    new CodeSnippetExpression (declaration.Name), 
                    castcode);

                count++;
                if (domObject!=null)
                    domObject.GenerateCode(method, objectName, objectNames);
            }
        }

        /// <summary>
        /// Initializes the object collection.
        /// </summary>
        protected override void InitializeList()
        {
            // Without a known cell type there is no wrapper class to build, so the list is left as
            // it is.
            if (this.cellType == ListLabelDomEnumCrosstabCellType.Unknown)
            {
                return;
            }

            // initializes line section list from Dom interface
            this.Clear();
            int count = this.DomItem.ItemCount;
            for (int index = 0; index < count; index++)
            {
                // Only GroupLabel and SumLabel create wrappers. Any other type inserts nothing, so
                // the list stays empty even when ItemCount is above zero.
                switch (cellType)
                {
                    case ListLabelDomEnumCrosstabCellType.GroupLabel:
                        this.Insert(index, new ListLabelDomCrosstabCellGroupLabel(this.DomItem[index]));
                        break;
                    case ListLabelDomEnumCrosstabCellType.SumLabel:
                        this.Insert(index, new ListLabelDomCrosstabCellSumLabel(this.DomItem[index]));
                        break;
                }
            }
        }
        
        internal void Insert(int index, ListLabelDomCrosstabCellBase cell)
        {
            this.List.Insert(index, cell);		
        }

        /// <summary>
        /// Gets the <see cref="ListLabelDomCrosstabCellBase">ListLabelDomCrosstabCellBase</see> at the specified index. 
        /// </summary>
        public ListLabelDomCrosstabCellBase this[int index]
        {
            get
            {
                // The cast picks the concrete class matching cellType. For any other type the
                // indexer returns null instead of an item.
                switch (cellType)
                {
                    case ListLabelDomEnumCrosstabCellType.GroupLabel:
                        return (ListLabelDomCrosstabCellGroupLabel)this.List[index];
                    case ListLabelDomEnumCrosstabCellType.SumLabel:
                        return (ListLabelDomCrosstabCellSumLabel)this.List[index];
                    default:
                        return null;                                            
                }
            }
        }

        /// <summary>
        /// Returns an enumerator that can be used to iterate through the collection.
        /// </summary>
        /// <returns>
        /// An <see cref="ListLabelDomCollectionCrosstabCellBases.ListLabelDomCrosstabCellBaseEnumerator">ListLabelDomCrosstabCellBaseEnumerator</see> 
        /// that can be used to iterate through all <see cref="ListLabelDomCrosstabCellBase">ListLabelDomCrosstabCellBase</see> objects 
        /// in the collection.
        /// </returns>
        public ListLabelDomCollectionCrosstabCellBases.ListLabelDomCrosstabCellBaseEnumerator GetEnumerator()
        {
            // Passes cellType so the enumerator's Current casts to the same concrete class the
            // list was built with.
            return new ListLabelDomCollectionCrosstabCellBases.ListLabelDomCrosstabCellBaseEnumerator (this, this.cellType);
        }

        /// <summary>
        /// Enables object-specific iterations over the collection. The returned items will not be ListLabelDomCrosstabCellBase objects
        /// but be of the proper type, e.g. ListLabelDomCrosstabCellGroupLabel or ListLabelDomCrosstabCellSumLabel.
        /// </summary>
        /// <remarks>
        /// <para>The returned item depends on the collection you're iterating over and the specified type.</para>
        /// <para>The following .NET type will be returned depending on the collection and the object type:</para>
        /// <list type="table">
        /// <listheader><term>Collection</term><description>.NET type returned</description></listheader>
        /// <item><term>CrosstabGroupcells</term><description>ListLabelDomCrosstabCellGroupLabel</description></item>
        /// <item><term>CrosstabSumcells</term><description>ListLabelDomCrosstabCellSumLabel</description></item>
        /// </list>
        /// </remarks>
        public class ListLabelDomCrosstabCellBaseEnumerator : IEnumerator
        {
            IEnumerator baseEnumerator;
            IEnumerable temp;

            private ListLabelDomEnumCrosstabCellType cellType;

            internal ListLabelDomCrosstabCellBaseEnumerator(ListLabelDomCollectionCrosstabCellBases mappings, ListLabelDomEnumCrosstabCellType type)
            {
                this.temp = ((IEnumerable)(mappings));
                this.baseEnumerator = temp.GetEnumerator();
                this.cellType = type;
            }

            /// <summary>
            /// Returns the current element in the enumeration.
            /// </summary>
            /// <remarks>You must use the <see cref="ListLabelDomCollectionCrosstabCellBases.GetEnumerator">ListLabelDomCollectionCrosstabCellBases.GetEnumerator</see> 
            /// to start the enumeration before calling Current.</remarks>
            public ListLabelDomCrosstabCellBase Current
            {
                get
                {
                    // Mirrors the indexer: the cast follows cellType, and any other type yields
                    // null.
                    switch (cellType)
                    {
                        case ListLabelDomEnumCrosstabCellType.GroupLabel:
                            return (ListLabelDomCrosstabCellGroupLabel) baseEnumerator.Current;
                        case ListLabelDomEnumCrosstabCellType.SumLabel:
                            return (ListLabelDomCrosstabCellSumLabel)baseEnumerator.Current;
                        default:
                            return null;                        
                    }
                }
            }

            object IEnumerator.Current
            {
                get
                {
                    // Returns the raw item with no cast, so interface callers get the concrete
                    // object even when the typed Current would give null.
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
