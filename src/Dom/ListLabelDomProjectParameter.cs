using System;

namespace evrilix.ListLabel14.Dom
{
    /// <summary>
    /// A project parameter: a named value or formula stored with the project.
    /// </summary>
    public class ListLabelDomProjectParameter : ListLabelDomItem
    {
        private string parameterName;

        internal ListLabelDomProjectParameter(ListLabelDomItem item, string name) : base(item.Parent, item.Handle)
        {
            this.parameterName = name;
        }

        /// <summary>
        /// Creates a new project parameter with the given name and appends it to the end of the parameter collection
        /// </summary>
        /// <param name="parameterCollection">The collection the new parameter is added to</param>
        /// <param name="name">Name of the parameter</param>
        public ListLabelDomProjectParameter(ListLabelDomCollectionProjectParameters parameterCollection, string name)
            : this(parameterCollection, name, parameterCollection.Count) { }

        /// <summary>
        /// Creates a new project parameter with the given name and inserts it at the desired position of the parameter collection
        /// </summary>
        /// <param name="parameterCollection">The collection the new parameter is added to</param>
        /// <param name="name">Name of the parameter</param>
        /// <param name="index">The index in the collection where the new parameter is inserted</param>
        public ListLabelDomProjectParameter(ListLabelDomCollectionProjectParameters parameterCollection, string name, int index)
            : this(parameterCollection.NewItem(index, ""), name)
        {
            SetProperty("Name", name);
            parameterCollection.Insert(index, this);
        }

        /// <summary>List label project property Name. Name of the parameter.</summary>
        public string Name
        {
            get { return this.parameterName; }
            set
            {
                SetProperty("Name", value);
                this.parameterName = value;
            }
        }

        /// <summary>List label project property Contents. Value or formula of the parameter.</summary>
        public string Contents
        {
            get { return GetProperty("Contents"); }
            set { SetProperty("Contents", value); }
        }

        /// <summary>List label project property Flags. Kind of the parameter (formula or value, public or private...).</summary>
        public LlProjectParameterFlag Flags
        {
            get { return (LlProjectParameterFlag)Convert.ToInt32(GetProperty("Flags")); }
            set { SetProperty("Flags", ((int)value).ToString()); }
        }
    }
}
