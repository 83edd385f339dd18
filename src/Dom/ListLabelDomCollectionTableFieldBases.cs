using System;
using System.Collections;
using System.CodeDom;
using System.Windows.Forms;

using evrilix.ListLabel14.Dom.Internal;

namespace evrilix.ListLabel14.Dom
{
    /// <summary>
    /// A strongly typed collection that contains exactly all <see cref="ListLabelDomTableFieldBase">ListLabelDomTableFieldBase</see> 
    /// objects contained in the list table section.
    /// </summary>
    /// <remarks>
    /// <para>You cannot create a <see cref="ListLabelDomCollectionTableFieldBases">ListLabelDomCollectionTableFieldBases</see> object with the 
    /// <see cref="ListLabelDomCollectionTableFieldBases">ListLabelDomCollectionTableFieldBases</see> constructor. To get a 
    /// ListLabelDomCollectionTableFieldBases object you have to use the property <see cref="ListLabelDomCollectionTableSection.Contents">ListLabelDomCollectionTableSection.Contents</see>.
    /// </para>
    /// <para>Via indexer or the enumerator GetEnumerator of the collection class you can access all <see cref="ListLabelDomTableFieldBase">ListLabelDomTableFieldBase</see> 
    /// objects in the list table section.</para>
    /// <para>You can alternatively retrieve a <see cref="ListLabelDomTableFieldBase">ListLabelDomTableFieldBase</see> object indirectly by requesting a 
    /// project column via the indexer or enumerator of the table class:
    /// <see cref="ListLabelDomItem.Item[String]">Child objects accessible by name</see>. 
    /// </para>
    /// <para>These methods return:
    /// <list type="bullet">
    /// <item><description>
    /// The topmost  <see cref="ListLabelDomTableFieldBase">ListLabelDomTableFieldBase</see>  object with the specified 
    /// name. In case the name is a data field or formula name, the method returns the first object bound to this value.
    /// </description></item>
    /// <item><description>
    /// The first ListLabelDomTableFieldBase object that matches your requested type (ListLabelDomTableFieldText, ListLabelDomTableFieldBarcode...).
    /// </description></item>
    /// <item><description>
    /// The rightmost ListLabelDomTableFieldBase object at a given position (given by the two integer arguments). 
    /// If there is no row defined at the position specified, the method will return null (Nothing in Visual Basic).
    /// </description></item>
    /// </list></para>
    /// </remarks>
    public class ListLabelDomCollectionTableFieldBases : ListLabelDomCollectionBase
    {
        internal ListLabelDomCollectionTableFieldBases(ListLabelDomItem item) : base(item)
        {
        }

        /// <summary>
        /// Builds one typed wrapper per DOM child by dispatching on its ObjectType. List order
        /// follows DOM order.
        /// </summary>
        protected override void InitializeList()
        {
            // initializes table section list from Dom interface
            this.Clear();
            int count = this.DomItem.ItemCount;
            for (int index = 0; index < count; index++)
            {
                // This plain base wrapper only serves to read ObjectType and ObjectTypeLLX. It is
                // replaced in every branch, so each child ends up with exactly one wrapper in the
                // list.
                ListLabelDomTableFieldBase fieldItem = new ListLabelDomTableFieldBase(
                    string.Empty, DomItem[index]);			
                // Matching is exact and case-sensitive. An unknown or differently cased type falls
                // to default and stays a ListLabelDomTableFieldBase.
                switch (fieldItem.ObjectType)
                {
                    case "Text":
                        fieldItem = new ListLabelDomTableFieldText(DomItem[index]);
                        break;
                    case "RTFText":
                        fieldItem = new ListLabelDomTableFieldRtf(DomItem[index]);
                        break;
                    case "Drawing":
                        fieldItem = new ListLabelDomTableFieldDrawing(DomItem[index]);
                        break;
                    case "Barcode":
                        fieldItem = new ListLabelDomTableFieldBarcode(DomItem[index]);
                        break;
                    case "LLX":
                        // LLX objects are split again by ObjectTypeLLX. Only "LlHTMLObject" gets
                        // the HTML wrapper; every other LLX name becomes a designer object
                        // carrying that name.
                        switch (fieldItem.ObjectTypeLLX)
                        {
                            case "LlHTMLObject":
                                fieldItem = new ListLabelDomTableFieldHtml(DomItem[index]);
                                break;
                            default:
                                fieldItem = new ListLabelDomTableFieldDesignerObject(
                                    fieldItem.ObjectTypeLLX, DomItem[index]);
                                break;
                        }
                        break;
                    case "Chart":
                        fieldItem = new ListLabelDomTableFieldChart(DomItem[index]);
                        break;
                    default:
                        // Builds a fresh base wrapper rather than reusing the one used to read the
                        // type, the same as the other branches.
                        fieldItem = new ListLabelDomTableFieldBase(
                            string.Empty, DomItem[index]);			
                        break;
                }
                // Inserted at the loop index, so list position i holds the wrapper for DOM child
                // i.
                this.Insert (index, fieldItem);
            }
        }

        internal void Insert (int index, ListLabelDomTableFieldBase obj)
        {
            this.List.Insert (index, obj);		
        }		

        /// <summary>
        /// Gets the <see cref="ListLabelDomTableFieldBase">ListLabelDomTableFieldBase</see> at the specified index. 
        /// </summary>
        public ListLabelDomTableFieldBase this[int index]
        {
            get 
            {
                return ((ListLabelDomTableFieldBase)(this.List[index]));
            }
        }

        /// <summary>
        /// Returns an enumerator that can be used to iterate through the collection.
        /// </summary>
        /// <returns>
        /// An <see cref="ListLabelDomCollectionTableFieldBases.ListLabelDomTableFieldBaseEnumerator">ListLabelDomTableFieldBaseEnumerator</see> 
        /// that can be used to iterate through all <see cref="ListLabelDomTableFieldBase">ListLabelDomTableFieldBase</see> items 
        /// in the collection.
        /// </returns>
        /// <remarks><para>Using this sort of enumerator ensures that the individual objects returned are of the proper type rather than the general object type.</para>
        /// </remarks>
        public ListLabelDomCollectionTableFieldBases.ListLabelDomTableFieldBaseEnumerator GetEnumerator()
        {
            return new ListLabelDomCollectionTableFieldBases.ListLabelDomTableFieldBaseEnumerator(this);
        }

        /// <summary>
        /// Adds a new <see cref="ListLabelDomTableFieldBarcode">ListLabelDomTableFieldBarcode</see> to a table section.
        /// </summary>
        public ListLabelDomTableFieldBarcode AddNewBarcode()
        {
            return new ListLabelDomTableFieldBarcode(this);
        }

        /// <summary>
        /// Adds a new <see cref="ListLabelDomTableFieldChart">ListLabelDomTableFieldChart</see> to a table section.
        /// </summary>
        public ListLabelDomTableFieldChart AddNewChart(LlChartType type)
        {
            // The chart type is passed through unchanged to the chart field constructor together
            // with this collection.
            return new ListLabelDomTableFieldChart(type, this);
        }

        /// <summary>
        /// Adds a new <see cref="ListLabelDomTableFieldDesignerObject">ListLabelDomTableFieldDesignerObject</see> to a table section.
        /// </summary>
        public ListLabelDomTableFieldDesignerObject AddNewDesignerObject(string name)
        {
            return new ListLabelDomTableFieldDesignerObject(name, this);
        }

        /// <summary>
        /// Adds a new <see cref="ListLabelDomTableFieldDrawing">ListLabelDomTableFieldDrawing</see> to a table section.
        /// </summary>
        public ListLabelDomTableFieldDrawing AddNewDrawing()
        {
            return new ListLabelDomTableFieldDrawing(this);
        }

        /// <summary>
        /// Adds a new <see cref="ListLabelDomTableFieldHtml">ListLabelDomTableFieldHtml</see> to a table section.
        /// </summary>
        public ListLabelDomTableFieldHtml AddNewHtml()
        {
            return new ListLabelDomTableFieldHtml (this);
        }								

        /// <summary>
        ///  Adds a new <see cref="ListLabelDomTableFieldRtf">ListLabelDomTableFieldRtf</see> to a table section.
        /// </summary>
        public ListLabelDomTableFieldRtf AddNewRtf()
        {
            return new ListLabelDomTableFieldRtf(this);
        }
    
        /// <summary>
        /// Adds a new <see cref="ListLabelDomTableFieldText">ListLabelDomTableFieldText</see> to a table section.
        /// </summary>
        public ListLabelDomTableFieldText AddNewText()
        {
            return new ListLabelDomTableFieldText(this);
        }

        /// <summary>
        /// Enables typed iterations over the collection. The returned items are 
        /// <see cref="ListLabelDomTableFieldBase">ListLabelDomTableFieldBase</see> objects.
        /// </summary>
        public class ListLabelDomTableFieldBaseEnumerator : IEnumerator
        {
            System.Collections.IEnumerator baseEnumerator;
            IEnumerable temp;

            internal ListLabelDomTableFieldBaseEnumerator(ListLabelDomCollectionTableFieldBases mappings)
            {
                // Casting to IEnumerable reaches the base collection's enumerator. The typed
                // GetEnumerator would otherwise be chosen and return a new wrapper.
                this.temp = ((IEnumerable)(mappings));
                this.baseEnumerator = temp.GetEnumerator();
            }

            public ListLabelDomTableFieldBase Current
            {
                get
                {
                    // Current is typed as the base class. Callers test or cast for the concrete
                    // field type, such as ListLabelDomTableFieldText.
                    return ((ListLabelDomTableFieldBase)(baseEnumerator.Current));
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
