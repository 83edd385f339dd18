using System;

namespace evrilix.ListLabel14.Dom
{
    /// <summary>
    /// A project template: a project file whose objects and layers are included in this project.
    /// </summary>
    public class ListLabelDomTemplate : ListLabelDomItem
    {
        internal ListLabelDomTemplate(ListLabelDomItem item) : base(item.Parent, item.Handle) { }

        /// <summary>
        /// Creates a new template and appends it to the end of the template collection
        /// </summary>
        /// <param name="templateCollection">The collection the new template is added to</param>
        public ListLabelDomTemplate(ListLabelDomCollectionTemplates templateCollection) : this(templateCollection, templateCollection.Count) { }

        /// <summary>
        /// Creates a new template and inserts it at the desired position of the template collection
        /// </summary>
        /// <param name="templateCollection">The collection the new template is added to</param>
        /// <param name="index">The index in the collection where the new template is inserted</param>
        public ListLabelDomTemplate(ListLabelDomCollectionTemplates templateCollection, int index) : this(templateCollection.NewItem(index, ""))
        {
            templateCollection.Insert(index, this);
        }

        /// <summary>List label project property FileName. Project file used as template.</summary>
        public string FileName
        {
            get { return GetProperty("FileName"); }
            set { SetProperty("FileName", value); }
        }

        /// <summary>List label project property Name. Name of the template.</summary>
        public string Name
        {
            get { return GetProperty("Name"); }
            set { SetProperty("Name", value); }
        }
    }
}
