using System;

using evrilix.ListLabel14.Dom.Internal;

namespace evrilix.ListLabel14.Dom
{
    /// <summary>
    /// A strongly typed collection of the horizontal or the vertical ruler guides (<see cref="ListLabelDomRulerGuide">ListLabelDomRulerGuide</see>) of a project.
    /// </summary>
    /// <remarks>
    /// To get the collections use <see cref="ListLabelDomPropertyRulerGuides.Horizontal">ListLabelDomPropertyRulerGuides.Horizontal</see> and
    /// <see cref="ListLabelDomPropertyRulerGuides.Vertical">ListLabelDomPropertyRulerGuides.Vertical</see> of
    /// <see cref="ListLabelDomCollectionProject.RulerGuides">ListLabelDomCollectionProject.RulerGuides</see>.
    /// </remarks>
    public class ListLabelDomCollectionRulerGuides : ListLabelDomTypedCollection<ListLabelDomRulerGuide>
    {
        internal ListLabelDomCollectionRulerGuides(ListLabelDomItem item) : base(item)
        {
        }

        /// <summary>
        /// Gives each raw item of this collection its typed ruler guide view. The item is wrapped
        /// as it stands, and nothing is created in the project.
        /// </summary>
        internal override ListLabelDomRulerGuide WrapItem(ListLabelDomItem item)
        {
            return new ListLabelDomRulerGuide(item);
        }

        /// <summary>
        /// Appends a new ruler guide and returns it.
        /// </summary>
        public ListLabelDomRulerGuide AddNew()
        {
            // The guide is built from the collection itself rather than from an item. That makes
            // it the new entry the summary describes.
            return new ListLabelDomRulerGuide(this);
        }
    }
}
