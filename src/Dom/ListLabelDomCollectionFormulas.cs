using System;
using System.Collections;
using System.CodeDom;
using System.Windows.Forms;

using evrilix.ListLabel14.Dom.Internal;

namespace evrilix.ListLabel14.Dom
{
    /// <summary>
    /// A strongly typed collection that contains all explicitly named formulas in the designer template.
    /// <para>This collection doesn't contain formulas created at runtime.</para>
    /// </summary>
    /// <remarks>
    /// <para>You cannot create a <see cref="ListLabelDomCollectionFormulas">ListLabelDomCollectionFormulas</see> object with the ListLabelDomCollectionFormulas constructor. To get a 
    /// ListLabelDomCollectionFormulas object you have to use a property of other DOM classes - like 
    /// <see cref="ListLabelDomCollectionProject.Formulas">ListLabelDomCollectionProject.Formulas</see>,
    /// <see cref="ListLabelDomCollectionGrouping.Formulas">ListLabelDomCollectionGrouping.Formulas</see>.
    /// </para>
    /// <para>Via indexer or the enumerator GetEnumerator of the collection class you can access all formulas 
    /// in the project.</para>
    /// <para>You can alternatively retrieve a <see cref="ListLabelDomCollectionFormulas">ListLabelDomCollectionFormulas</see> object directly from the project object via:
    /// <see cref="ListLabelDomItem.GetProperty(String)">GetProperty("Formulas")</see>. 
    /// This string-based access will always return the top-most object with the given name or null (Nothing in Visual Basic) if there is 
    /// no ListLabelDomCollectionFormulas with the specified name.
    /// </para>
    /// </remarks>
    public class ListLabelDomCollectionFormulas : ListLabelDomCollectionBase
    {
        internal ListLabelDomCollectionFormulas(ListLabelDomItem item) : base(item)
        {
        }

        /// <summary>
        /// The list holds the plain "Contents" string of each DOM child, not wrapper objects.
        /// Lookups by index therefore return formula text.
        /// </summary>
        protected override void InitializeList()
        {
            // initializes all formula items from Dom interface
            this.Clear();
            int count = this.DomItem.ItemCount;
            for (int index = 0; index < count; index++)
            {
                // Read in DOM order, so list index i holds the contents of DOM child i.
                this.Insert(index, DomItem[index].GetProperty("Contents"));
            }
        }

        internal void Insert (int index, string formula)
        {
            this.List.Insert (index, formula);		
        }

        /// <summary>
        /// Creates a new formula in the collection.  
        /// </summary>
        /// <param name="value">The contents of the formula.</param>
        public void Add(string value)
        {
            // create object item
            ListLabelDomItem formulaItem = this.domItem.CreateSubobject(this.Count, string.Empty);
            // The DOM child was created at index Count just above. The list insert below also uses
            // Count, which has not changed yet, so both land at the same position: with 3 existing
            // formulas, both go to index 3.
            formulaItem.SetProperty("Contents", value);

            // update collection item in list
            this.List.Insert (this.Count, value);								
        }

        /// <summary>
        /// Gets the formula at the specified index. 
        /// </summary>
        public string this[int index]
        {
            get 
            {
                return ((string)(this.List[index]));
            }
        }

        /// <summary>
        /// Emits one prefix.Add("...") call per formula in list order, so the generated code
        /// rebuilds the formulas through Add in the same order.
        /// </summary>
        internal override void GenerateCode(CodeMemberMethod method, string prefix, ref Hashtable objectNames)
        {
            ListLabelDomCollectionFormulas.ListLabelDomFormulaEnumerator enumerator = this.GetEnumerator();
            string formula;
            while (enumerator.MoveNext())
            {
                formula = enumerator.Current;

                // CodePrimitiveExpression writes the formula as an escaped string literal, so
                // quotes and backslashes in the formula survive in generated C# or Visual Basic.
                CodeExpression[] parameters = new CodeExpression[]{
                                                                      new CodePrimitiveExpression(formula)					
                                                                  };						
                CodeMethodInvokeExpression stmt = new CodeMethodInvokeExpression(
                    new CodeTypeReferenceExpression(prefix), "Add", parameters);
                method.Statements.Add (stmt);
            }
        }

        /// <summary>
        /// Replaces the contents: after the type check the list is cleared, then each source
        /// formula goes through Add, which writes both the DOM child and the list entry.
        /// </summary>
        public override void CopyFrom(ListLabelDomCollectionBase source)
        {
           if (!ListLabelDomHelper.ObjectsAreOfEqualType(this, source))
           {
            throw new LL_InvalidOperation_Exception("CopyFrom can only be used with equal types.");        
           }
		
            this.Clear();
            
            ListLabelDomCollectionFormulas formSource = source as ListLabelDomCollectionFormulas;
            for (int loopIndex = 0; loopIndex < formSource.Count; loopIndex++)
            {
                this.Add(formSource[loopIndex]);
            }
		
        }

        /// <summary>
        /// Returns an enumerator that can be used to iterate through the collection.
        /// </summary>
        /// <returns>
        /// An <see cref="ListLabelDomCollectionFormulas.ListLabelDomFormulaEnumerator">ListLabelDomFormulaEnumerator</see> 
        /// that can be used to iterate through all formulas 
        /// in the collection.
        /// </returns>
        public ListLabelDomCollectionFormulas.ListLabelDomFormulaEnumerator GetEnumerator()
        {
            return new ListLabelDomCollectionFormulas.ListLabelDomFormulaEnumerator(this);
        }

        /// <summary>
        /// Enables typed iterations over the collection. The returned items are the formula strings.
        /// </summary>
        public class ListLabelDomFormulaEnumerator : IEnumerator
        {
            System.Collections.IEnumerator baseEnumerator;
            IEnumerable temp;

            internal ListLabelDomFormulaEnumerator(ListLabelDomCollectionFormulas mappings)
            {
                this.temp = ((IEnumerable)(mappings));
                this.baseEnumerator = temp.GetEnumerator();
            }

            public string Current
            {
                get
                {
                    // Only strings are inserted, by Insert and Add, so this cast matches what the
                    // collection stores.
                    return ((string)(baseEnumerator.Current));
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
