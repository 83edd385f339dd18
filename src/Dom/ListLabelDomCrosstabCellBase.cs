using System.Drawing;
using System.CodeDom;

namespace evrilix.ListLabel14.Dom
{
    /// <summary>
    /// Defines the base class for the different cell types used in the crosstab expressions.
    /// </summary>
    /// <remarks>
    /// <para>Crosstab expressions are the part of a list definition that control the appearance of the crosstab page.
    /// </para>
    /// </remarks>
    /// <example>
    /// See sample code in <see cref="ListLabelDomPropertyTable">ListLabelDomPropertyTable</see>.<br/>
    /// In this example the crosstab expressions are being modified at the end of the LL_EVENT_DESIGNER_START event.
    /// </example>
    public class ListLabelDomCrosstabCellBase : ListLabelDomItem
    {
        internal ListLabelDomCrosstabCellBase(ListLabelDomItem item) : base(item.Parent, item.Handle)
        {
        }

        /// <summary>
        /// Returns the horizontal frame alignment.
        /// <para>This object (ListLabelDomPropertyAlignmentHorizontal) is factory-created.</para>
        /// </summary>
        public ListLabelDomPropertyAlignmentHorizontal AlignmentHorizontal
        {
            get
            {
                return new ListLabelDomPropertyAlignmentHorizontal(this.GetObject("AlignmentHorizontal"));
            }
        }

        /// <summary>
        /// Returns or sets the vertical text alignment.
        /// <para>This parameter is represented by the <see cref="ListLabelDomEnumAlignmentVertical">ListLabelDomEnumAlignmentVertical</see> enumeration.</para>
        /// </summary>
        public string AlignmentVertical
        {
            get
            {
                return GetProperty("AlignmentVertical");
            }
            set
            {
                SetProperty("AlignmentVertical", value);
            }
        }

        /// <summary>
        /// Returns or sets the cell direction.
        /// <para>This parameter is represented by the <see cref="ListLabelDomEnumCrosstabCellDirection">ListLabelDomEnumCrosstabCellDirection</see> enumeration.</para>
        /// </summary>
        /// <remarks>
        /// <para>For changing the direction of single cells use the appropriate values, like <see cref="ListLabelDomEnumCrosstabCellDirection.North">North</see>,
        /// <see cref="ListLabelDomEnumCrosstabCellDirection.South">South</see>, <see cref="ListLabelDomEnumCrosstabCellDirection.West">West</see> or 
        /// <see cref="ListLabelDomEnumCrosstabCellDirection.East">East</see>.
        /// </para>
        /// </remarks>
        public string Direction
        {
                get
                {
                    return GetProperty("Direction");
                }
                set
                {
                    SetProperty("Direction", value);
                }
        }

        /// <summary>
        /// Defines the background filling.
        /// <para>This object (ListLabelDomPropertyFillingExt) is factory-created.</para>
        /// </summary>
        public ListLabelDomPropertyFillingExt Filling
        {
            get
            {
                return new ListLabelDomPropertyFillingExt(this.GetObject("Filling"));
            }
        }

        /// <summary>
        /// Returns the font object.
        /// <para>This object (ListLabelDomPropertyFontExt) is factory-created.</para>
        /// </summary>
        public ListLabelDomPropertyFontExt Font
        {
            get
            {
                return new ListLabelDomPropertyFontExt(this.GetObject("Font"));
            }
        }

        
        /// <summary>
        /// Returns a formula that is used to calculate the display value of this cell.
        /// </summary>
        public string Formula
        {
            get
            {
                return GetProperty("Formula");
            }
            set
            {
                SetProperty("Formula", value);
            }
        }

        /// <summary>
        /// Determines the borders of the frame object.
        /// <para>This object (ListLabelDomPropertyFrameExt) is factory-created.</para>
        /// </summary>
        public ListLabelDomPropertyFrameExt Frame
        {
            get
            {
                return new ListLabelDomPropertyFrameExt(this.GetObject("Frame"));
            }
        }

        public string LinkUrl
        {
            get
            {
                return GetProperty("LinkURL");
            }
            set
            {
                SetProperty("LinkURL", value);
            }
        }

        /// <summary>
        /// Formats the displayed value.
        /// </summary>
        public ListLabelDomPropertyOutputFormatterBase OutputFormatter
        {
            get
            {
                return ListLabelDomHelper.SafeFormatterCast(new ListLabelDomPropertyOutputFormatterBase(this.GetObject("OutputFormatter")));
            }
        }
    }
}
