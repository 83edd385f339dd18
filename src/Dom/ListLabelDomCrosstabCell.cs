/*
 * Wraps the crosstab part of a report DOM in typed classes. Each class takes the Parent and Handle
 * of an existing ListLabelDomItem and maps its C# properties to named DOM properties through
 * GetProperty and SetProperty, or to child nodes through GetObject. Every child-object getter
 * builds a fresh wrapper on each read, so nothing is cached.
 * ListLabelDomPropertyCrosstabDefinition is the entry point: it reaches the row and column
 * dimensions, the cell grid, the default formatting and the wrapping options. The cell grid walks
 * its cells row by row, addressing them by names such as "Cell[col,row]", both to emit CodeDom
 * statements and to copy cells between crosstabs.
 */
using System.CodeDom;

namespace evrilix.ListLabel14.Dom
{
    /// <summary>
    /// This class holds all properties of the CrosstabCell.
    /// </summary>
    /// <remarks>Do not use this class in a ListLabel expression. It is only supported via designer's DOM property support</remarks>
    public class ListLabelDomCrosstabCellGroupLabel : ListLabelDomCrosstabCellBase
    {
        /// <summary>
        /// Internal only, so a group-label wrapper can only be built by code in this assembly from
        /// an item that already exists.
        /// </summary>
        internal ListLabelDomCrosstabCellGroupLabel(ListLabelDomItem item) : base(item) { }

        /// <summary>
        /// This property reserved for InfoPortal use only
        /// </summary>
        public string ShowSpanLabel
        {
            get
            {
                // Values pass through as raw strings; nothing is parsed or checked here.
                return GetProperty("ShowSpanLabel");
            }
            set
            {
                SetProperty("ShowSpanLabel", value);
            }
        }

        /// <summary>
        /// This property reserved for InfoPortal use only
        /// </summary>
        public string SortOrderAscending
        {
            get
            {
                return GetProperty("SortOrderAscending");
            }
            set
            {
                SetProperty("SortOrderAscending", value);
            }
        }
    }

    /// <summary>
    /// Node reached through ListLabelDomPropertyCrosstabWrapping.PageBreakPreferences; the
    /// constructor reuses the given item's Parent and Handle, so both objects address the same DOM
    /// node.
    /// </summary>
    public class ListLabelDomPropertyCrosstabPageBreakPreferences: ListLabelDomItem
    {
        internal ListLabelDomPropertyCrosstabPageBreakPreferences(ListLabelDomItem item) : base(item.Parent, item.Handle) { }

        public string Level
        {
            get
            {
                return GetProperty("Level");
            }
            set
            {
                SetProperty("Level", value);
            }
        }
        /// <summary>
        /// Reserved for internal usage!
        /// </summary>
        public string Force
        {
            get
            {
                return GetProperty("Force");
            }
            set
            {
                SetProperty("Force", value);
            }
        }
    }

    /// <summary>
    /// Serves RowWrapping directly and is the base of the column variant, so both directions share
    /// PageBreakPreferences and RepeatLabels.
    /// </summary>
    public class ListLabelDomPropertyCrosstabWrapping: ListLabelDomItem
    {
        internal ListLabelDomPropertyCrosstabWrapping(ListLabelDomItem item) : base(item.Parent, item.Handle) { }

        public ListLabelDomPropertyCrosstabPageBreakPreferences PageBreakPreferences
        {
            get
            {
                // A new wrapper around the child node is created on every read.
                return new ListLabelDomPropertyCrosstabPageBreakPreferences(GetObject("PageBreakPreferences"));
            }
        }
        public string RepeatLabels
        {
            get
            {
                return GetProperty("RepeatLabels");
            }
            set
            {
                SetProperty("RepeatLabels", value);
            }
        }
    }

    /// <summary>
    /// Reachable only through ListLabelDomPropertyCrosstabColumnWrapping.ShadowPages, not through
    /// row wrapping.
    /// </summary>
    public class ListLabelDomPropertyCrosstabShadowPages : ListLabelDomItem
    {
        internal ListLabelDomPropertyCrosstabShadowPages(ListLabelDomItem item) : base(item.Parent, item.Handle) { }

        public string Active
        {
            get
            {
                return GetProperty("Active");
            }
            set
            {
                SetProperty("Active", value);
            }
        }

        public string DistanceTop
        {
            get
            {
                return GetProperty("DistanceTop");
            }
            set
            {
                SetProperty("DistanceTop", value);
            }
        }
        
    }

    /// <summary>
    /// Adds ShadowPages to the inherited wrapping members; the constructor reaches the same Parent
    /// and Handle copy through the base constructor.
    /// </summary>
    public class ListLabelDomPropertyCrosstabColumnWrapping : ListLabelDomPropertyCrosstabWrapping
    {
        internal ListLabelDomPropertyCrosstabColumnWrapping(ListLabelDomItem item) : base(item) { }
      
        public ListLabelDomPropertyCrosstabShadowPages ShadowPages
        {
            get
            {
                return new ListLabelDomPropertyCrosstabShadowPages(GetObject("ShadowPages"));
            }
        }
    }

    /// <summary>
    /// Used for both Rows and Columns of a crosstab definition.
    /// </summary>
    public class ListLabelDomPropertyCrosstabDimension: ListLabelDomItem
    {
        internal ListLabelDomPropertyCrosstabDimension(ListLabelDomItem item) : base(item.Parent, item.Handle) { }

        public ListLabelDomCollectionFormulas Groupings
        {
            get
            {
                return new ListLabelDomCollectionFormulas(GetObject("Groupings"));
            }
        }

        public ListLabelDomCollectionCrosstabCellBases GroupLabel
        {
            get
            {
                // The cell type passed here is the only difference between the GroupLabel and
                // SumLabel collections, apart from the child node name.
                return new ListLabelDomCollectionCrosstabCellBases(GetObject("GroupLabel"), ListLabelDomEnumCrosstabCellType.GroupLabel);
            }
        }

        public ListLabelDomCollectionCrosstabCellBases SumLabel
        {
            get
            {
                return new ListLabelDomCollectionCrosstabCellBases(GetObject("SumLabel"), ListLabelDomEnumCrosstabCellType.SumLabel);
            }        
        }
    }

    public class ListLabelDomPropertyCrosstabCells: ListLabelDomItem
    {
        internal ListLabelDomPropertyCrosstabCells(ListLabelDomItem item) : base(item.Parent, item.Handle) { }

        /// <summary>
        /// For every cell in the grid, emits statements into method that assign each readable and
        /// writable property value to prefix[column, row].
        /// </summary>
        internal override void GenerateCode(CodeMemberMethod method, string prefix, System.Collections.Hashtable objectNames)
        {
            int row = 0;
            int column = 0;

            // The outer loop moves down the rows and the inner loop moves along the columns, each
            // ending at the first missing cell. For a grid with cells (0,0), (1,0) and (0,1): row
            // 0 ends at (2,0), row 1 ends at (1,1), and the walk stops at (0,2). A row whose cell
            // at column 0 is missing ends the whole walk.
            while (this[column, row] != null)
            {
                while (this[column, row] != null)
                {
                    // The indices are emitted as snippet text, so the generated code reads, for
                    // example, prefix[1, 0].
                    CodeExpression[] arrayPos = new CodeExpression[] { new CodeSnippetExpression(column.ToString()), new CodeSnippetExpression(row.ToString()) };
                    CodeIndexerExpression arrayElement = new CodeIndexerExpression(new CodeVariableReferenceExpression(prefix), arrayPos);

                    // remember all the properties defined by the user
                    System.Reflection.PropertyInfo[] properties = this[column, row].GetType().GetProperties();
                    // Properties are found by reflection on the runtime type of the cell wrapper,
                    // so properties added to ListLabelDomCrosstabCellContent are picked up without
                    // changes here.
                    foreach (System.Reflection.PropertyInfo property in properties)
                    {
                        // Only properties that can be both read here and assigned in the generated
                        // code are emitted.
                        if (!property.CanWrite || !property.CanRead)
                            continue;
                        // Each access to this[column, row] performs a fresh DOM lookup and builds
                        // a new wrapper.
                        object val = property.GetValue(this[column, row], null);
                        // A property whose getter returns null produces no statement.
                        if (val != null)
                        {
                            CodeFieldReferenceExpression propertyTarget = new CodeFieldReferenceExpression(arrayElement, property.Name);
                            // Every value is emitted as a string literal, whatever its type; for
                            // example, an int 5 becomes "5".
                            CodePrimitiveExpression propertyValue = new CodePrimitiveExpression(val.ToString());
                            ListLabelCodeDomHelper.WriteValue(method, propertyTarget, propertyValue);
                        }
                    }
                    column++;
                }
                column = 0;
                row++;
            }
        }

        /// <summary>
        /// Replaces the items of this collection with the items from the source collection.
        /// </summary>
        /// <remarks>Both collections must have the same count and item type</remarks>
        public override void CopyFrom(ListLabelDomItem source)
        {
            // The type check runs before the cast below, which relies on source being a
            // ListLabelDomPropertyCrosstabCells.
            if (!ListLabelDomHelper.ObjectsAreOfEqualType(this, source))
                throw new LL_InvalidOperation_Exception("CopyFrom can only be used with equal types.");

            ListLabelDomPropertyCrosstabCells sourceCollection = source as ListLabelDomPropertyCrosstabCells;
            int row = 0;
            int column = 0;

            // Walks the source grid in the same row-by-row order as GenerateCode. Every position
            // present in the source must also exist here, because the target cell is dereferenced
            // without a null check.
            while (sourceCollection[column, row] != null)
            {
                while (sourceCollection[column, row] != null)
                {
                    // The copy is delegated to the cell wrapper, one cell at a time.
                    this[column, row].CopyFrom(sourceCollection[column, row]);
                    column++;
                }
                column = 0;
                row++;
            }
        }

        /// <summary>
        /// Returns null when GetObject returns null. Unlike the indexer, it does not catch
        /// LL_UnknownProperty_Exception.
        /// </summary>
        public ListLabelDomCrosstabCellContent All
        {
            get
            {
                ListLabelDomItem item = GetObject("Cell[,]");
                if (item != null)
                    return new ListLabelDomCrosstabCellContent(item);
                return null;
            }
        }

        public ListLabelDomCrosstabCellContent Column(int columnLevel)
        {
            // The row index is left empty in the name; for example, columnLevel 2 gives
            // "Cell[2,]".
            ListLabelDomItem item = GetObject(string.Format("Cell[{0},]", columnLevel));
            if (item != null)
                return new ListLabelDomCrosstabCellContent(item);
            return null;

        }
        public ListLabelDomCrosstabCellContent Row(int rowLevel)
        {
            // The column index is left empty in the name; for example, rowLevel 1 gives
            // "Cell[,1]".
            ListLabelDomItem item = GetObject(string.Format("Cell[,{0}]", rowLevel));
            if (item != null)
                return new ListLabelDomCrosstabCellContent(item);
            return null;

        }
        /// <summary>
        /// For example, [1,0] looks up "Cell[1,0]". Both an unknown name and a null item give null,
        /// and that null ends the grid walks in GenerateCode and CopyFrom.
        /// </summary>
        public ListLabelDomCrosstabCellContent this[int columnLevel, int rowLevel]
        {
            get
            {
                ListLabelDomItem item = null;
                try
                {
                    item = GetObject(string.Format("Cell[{0},{1}]", columnLevel, rowLevel));
                }
                catch (LL_UnknownProperty_Exception)
                {
                    return null;
                }
                if (item != null)
                    return new ListLabelDomCrosstabCellContent(item);
                return null;                
            }
        }
    }

    public class ListLabelDomPropertyCrosstabDefinition : ListLabelDomItem
    {
        /// <summary>
        /// Unlike the other crosstab wrappers, this class has no derived types here. Each getter
        /// below builds a new wrapper for a named child node.
        /// </summary>
        internal ListLabelDomPropertyCrosstabDefinition(ListLabelDomItem item) : base(item.Parent, item.Handle) { }
        
        /// <summary>
        /// Holds definition for Crosstab rows
        /// </summary>
        public ListLabelDomPropertyCrosstabDimension Rows
        {
            get
            {
                return new ListLabelDomPropertyCrosstabDimension(GetObject("Rows"));
            }
        }

        /// <summary>
        /// Holds definition for Crosstab columns
        /// </summary>
        public ListLabelDomPropertyCrosstabDimension Columns
        {
            get
            {
                return new ListLabelDomPropertyCrosstabDimension(GetObject("Columns"));
            }
        }

        /// <summary>
        /// Holds collection of all contents
        /// </summary>
        public ListLabelDomPropertyCrosstabCells Cells
        {
            get
            {
                // ListLabel & Designer DOM do not use [], but ()
                return new ListLabelDomPropertyCrosstabCells(GetObject("Cells"));
            }
        }

        /// <summary>
        /// Default frame for Crosstab cells frame
        /// </summary>
        public ListLabelDomPropertyFrame DefaultFrame
        {
            get
            {
                return new ListLabelDomPropertyFrame(GetObject("DefaultFrame"));
            }
        }

        /// <summary>
        /// Default font for Crosstab cells
        /// </summary>
        public ListLabelDomPropertyFontExt DefaultFont
        {
            get
            {
                return new ListLabelDomPropertyFontExt(GetObject("DefaultFont"));
            }
        }

        /// <summary>
        /// Filling for Crosstab cells
        /// </summary>
        public ListLabelDomPropertyFillingExt Filling
        {
            get
            {
                return new ListLabelDomPropertyFillingExt(GetObject("Filling"));
            }
        }

        /// <summary>
        /// Defines hyperlink target for Crosstab (HTML export only)
        /// </summary>
        /// <remarks>Targets "#Obj(Name)#CellId(1_1)" (Object named "Name", first Crosstab cell)
        /// or "url" are valid targets</remarks>
        public string LinkUrl
        {
            get
            {
                // The DOM name is "LinkURL", which differs in case from the C# property name
                // LinkUrl.
                return GetProperty("LinkURL");
            }
            set
            {
                SetProperty("LinkURL", value);
            }
        }

        /// <summary>
        /// Defines minimal height of Crosstab object (if increased)
        /// </summary>
        public string MinHeight
        {
            get
            {
                return GetProperty("MinHeight");
            }
            set
            {
                SetProperty("MinHeight", value);
            }
        }

        public string WrapPercentage
        {
            get
            {
                return GetProperty("WrapPercentage");
            }
            set
            {
                SetProperty("WrapPercentage", value);
            }
        }

        /// <summary>
        /// Defines column wrapping options for Crosstab
        /// </summary>
        public ListLabelDomPropertyCrosstabColumnWrapping ColumnWrapping
        {
            get
            {
                // Returns the column subclass, which adds ShadowPages; RowWrapping returns the
                // base wrapping class without it.
                return new ListLabelDomPropertyCrosstabColumnWrapping(GetObject("ColumnWrapping"));
            }
        }

        /// <summary>
        /// Defines row wrapping options for Crosstab
        /// </summary>
        public ListLabelDomPropertyCrosstabWrapping RowWrapping
        {
            get
            {
                return new ListLabelDomPropertyCrosstabWrapping(GetObject("RowWrapping"));
            }
        }
    }
}
