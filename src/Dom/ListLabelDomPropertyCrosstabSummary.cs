using System.CodeDom;

namespace evrilix.ListLabel14.Dom
{
    /// <summary>
    /// Represents the summary entries of a crosstab area group.
    /// </summary>
    /// <remarks>
    /// <para>Each entry of a list of summary areas is split into the entry itself (<see cref="ListLabelDomPropertyCrosstabSummary">ListLabelDomPropertyCrosstabSummary</see> 
    /// and the crosstab sum cells collection (<see cref="ListLabelDomCollectionCrosstabCellBases">ListLabelDomCollectionCrosstabCellBases</see>). 
    /// The latter contains <see cref="ListLabelDomCrosstabCellSumLabel">ListLabelDomCrosstabCellSumLabels</see> which determine 
    /// the appearance of the entire crosstab group.</para>
    /// <example>
    /// See sample code in <see cref="ListLabelDomPropertyTableCrosstabAreaGroup">Crosstab Categories</see><br/>
    /// In this example the property <see cref="ListLabelDomPropertyTableCrosstabAreaGroup.Summaries">ListLabelDomPropertyTableCrosstabAreaGroup.Summaries</see> 
    /// is accessed to define the layout of a summary area.
    /// </example>
    /// </remarks>
    public class ListLabelDomPropertyCrosstabSummary : ListLabelDomItem
    {
        internal ListLabelDomPropertyCrosstabSummary (ListLabelDomItem item) : base(item.Parent, item.Handle)
        {
        }

        /// <summary>
        /// Sets or returns the variable that will be written in the category.
        /// </summary>
        /// <example>
        /// See sample code in <see cref="ListLabelDomPropertyTableCrosstabAreaGroup">Crosstab Categories</see>.<br/>
        /// In this example the property <see cref="ListLabelDomPropertyTableCrosstabAreaGroup.Summaries">ListLabelDomPropertyTableCrosstabAreaGroup.Summaries</see> 
        /// is accessed to define the layout of a summary area.
        /// </example>
        public string Show
        {
            get
            {
                return GetProperty("Show");
            }
            set
            {
                SetProperty("Show", value);
            }
        }

        /// <summary>
        /// Sets or returns the variable that will be written as a category item.
        /// </summary>
        /// <example>
        /// See sample code in <see cref="ListLabelDomPropertyTableCrosstabAreaGroup">Crosstab Categories</see>.<br/>
        /// In this example the property <see cref="ListLabelDomPropertyTableCrosstabAreaGroup.Summaries">ListLabelDomPropertyTableCrosstabAreaGroup.Summaries</see> 
        /// is accessed to define the layout of a summary area.
        /// </example>
        public string BeforeEntries
        {
            get
            {
                return GetProperty("BeforeEntries");
            }
            set
            {
                SetProperty("BeforeEntries", value);
            }
        }
    }
}
