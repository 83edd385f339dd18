using System;

namespace evrilix.ListLabel14.Dom
{
    /// <summary>
    /// A layer of the project. Page objects are put on a layer by its ID; a layer is printed when its condition is met.
    /// </summary>
    public class ListLabelDomLayer : ListLabelDomItem
    {
        internal ListLabelDomLayer(ListLabelDomItem item) : base(item.Parent, item.Handle) { }

        /// <summary>
        /// Creates a new layer and appends it to the end of the layer collection
        /// </summary>
        /// <param name="layerCollection">The collection the new layer is added to</param>
        public ListLabelDomLayer(ListLabelDomCollectionLayers layerCollection) : this(layerCollection, layerCollection.Count) { }

        /// <summary>
        /// Creates a new layer and inserts it at the desired position of the layer collection
        /// </summary>
        /// <param name="layerCollection">The collection the new layer is added to</param>
        /// <param name="index">The index in the collection where the new layer is inserted</param>
        public ListLabelDomLayer(ListLabelDomCollectionLayers layerCollection, int index) : this(layerCollection.NewItem(index, ""))
        {
            layerCollection.Insert(index, this);
        }

        /// <summary>List label project property Name. Name of the layer.</summary>
        public string Name
        {
            get { return GetProperty("Name"); }
            set { SetProperty("Name", value); }
        }

        /// <summary>List label project property Condition. The layer is printed when the condition is true.</summary>
        public string Condition
        {
            get { return GetProperty("Condition"); }
            set { SetProperty("Condition", value); }
        }

        /// <summary>List label project property Color. Color of the layer's objects in the designer.</summary>
        public string Color
        {
            get { return GetProperty("Color"); }
            set { SetProperty("Color", value); }
        }

        /// <summary>List label project property ID. Number by which page objects refer to the layer (their LayerId).</summary>
        public int Id
        {
            get { return Convert.ToInt32(GetProperty("ID")); }
        }

        /// <summary>List label project property FromTemplate. "True" if the layer comes from a project template and cannot be changed.</summary>
        public string FromTemplate
        {
            get { return GetProperty("FromTemplate"); }
        }
    }
}
