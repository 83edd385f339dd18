using System;
using System.Collections;
using System.CodeDom;

namespace evrilix.ListLabel14.Dom
{
    /// <summary>
    /// A region of the project: page settings (printer, orientation) that apply to the pages meeting its condition.
    /// Every project has a standard region, which cannot be removed.
    /// </summary>
    public class ListLabelDomRegion : ListLabelDomItem
    {
        internal ListLabelDomRegion(ListLabelDomItem item) : base(item.Parent, item.Handle) { }

        /// <summary>
        /// Creates a new region in front of the standard region (the last one) of the region collection
        /// </summary>
        /// <param name="regionCollection">The collection the new region is added to</param>
        public ListLabelDomRegion(ListLabelDomCollectionRegions regionCollection) : this(regionCollection, Math.Max(regionCollection.Count - 1, 0)) { }

        /// <summary>
        /// Creates a new region and inserts it at the desired position of the region collection
        /// </summary>
        /// <param name="regionCollection">The collection the new region is added to</param>
        /// <param name="index">The index in the collection where the new region is inserted</param>
        public ListLabelDomRegion(ListLabelDomCollectionRegions regionCollection, int index) : this(regionCollection.NewItem(index, ""))
        {
            regionCollection.Insert(index, this);
        }

        /// <summary>List label project property IsStandardRegion. True for the project's standard region.</summary>
        public bool IsStandardRegion
        {
            get { return GetProperty("IsStandardRegion") == "True"; }
        }

        /// <summary>List label project property Name. Name of the region.</summary>
        public string Name
        {
            get { return GetProperty("Name"); }
            set { SetProperty("Name", value); }
        }

        /// <summary>List label project property Condition. The region's settings apply to the pages for which the condition is true.</summary>
        public string Condition
        {
            get { return GetProperty("Condition"); }
            set { SetProperty("Condition", value); }
        }

        /// <summary>List label project property Device. Printer of the region.</summary>
        public string Device
        {
            get { return GetProperty("Device"); }
            set { SetProperty("Device", value); }
        }

        /// <summary>List label project property Orientation. Page orientation of the region.</summary>
        public string Orientation
        {
            get { return GetProperty("Orientation"); }
            set { SetProperty("Orientation", value); }
        }

        /// <summary>
        /// For internal usage only. The standard region is created with the project, so no code is written for it.
        /// </summary>
        internal override void GenerateCode(CodeMemberMethod method, string prefix, Hashtable objectNames)
        {
            if (!this.IsStandardRegion)
                base.GenerateCode(method, prefix, objectNames);
        }
    }
}
