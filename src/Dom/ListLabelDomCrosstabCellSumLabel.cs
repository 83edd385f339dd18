using System.CodeDom;

namespace evrilix.ListLabel14.Dom
{
    /// <summary>
    /// This class determines the appearance of the summary expression.
    /// </summary>
    /// <remarks>
    /// Use the expressions of this class to format the printed summary page.
    /// </remarks>
    public class ListLabelDomCrosstabCellSumLabel : ListLabelDomCrosstabCellBase
    {
        internal ListLabelDomCrosstabCellSumLabel (ListLabelDomItem item) : base(item)
        {
        }
        
        /// <summary>
        /// Returns the object that describes the summary.
        /// <para>This object (ListLabelDomPropertyCrosstabSummary) is factory-created.</para>
        /// </summary>
        /// <example>
        /// See sample code in <see cref="ListLabelDomPropertyTableCrosstabAreaSum">Crosstab Sums</see><br/>
        /// In this example the property <see cref="ListLabelDomPropertyCrosstabSummary.Show">ListLabelDomPropertyCrosstabSummary.Show</see> 
        /// is set for turning off all other crosstab expressions.
        /// </example>
        public ListLabelDomPropertyCrosstabSummary Summary
        {
            get
            {
                return new ListLabelDomPropertyCrosstabSummary(GetObject("Summary")); 
            }
        }
    }
}
