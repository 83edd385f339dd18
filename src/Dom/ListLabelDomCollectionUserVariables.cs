using System;

using evrilix.ListLabel14.Dom.Internal;

namespace evrilix.ListLabel14.Dom
{
    /// <summary>
    /// A strongly typed collection of the project's user variables (<see cref="ListLabelDomUserVariable">ListLabelDomUserVariable</see>).
    /// </summary>
    /// <remarks>
    /// To get the collection use <see cref="ListLabelDomCollectionProject.UserVariables">ListLabelDomCollectionProject.UserVariables</see>.
    /// </remarks>
    public class ListLabelDomCollectionUserVariables : ListLabelDomTypedCollection<ListLabelDomUserVariable>
    {
        internal ListLabelDomCollectionUserVariables(ListLabelDomItem item) : base(item)
        {
        }

        internal override ListLabelDomUserVariable WrapItem(ListLabelDomItem item)
        {
            return new ListLabelDomUserVariable(item);
        }

        /// <summary>
        /// Gets the user variable with the specified name, or null (Nothing in Visual Basic) if there is none.
        /// </summary>
        public ListLabelDomUserVariable this[string variableName]
        {
            get
            {
                // This is a linear scan in list order, so with duplicate names the first match
                // wins. The comparison is the ordinal, case-sensitive string ==, so "Total" does
                // not find "total".
                foreach (ListLabelDomUserVariable variable in this.InnerList)
                {
                    if (variable.Name == variableName)
                        return variable;
                }
                // A missing name gives null rather than an exception, so callers must check the
                // result.
                return null;
            }
        }

        /// <summary>
        /// Appends a new user variable to the project and returns it.
        /// </summary>
        public ListLabelDomUserVariable AddNew()
        {
            // The variable is built from the collection rather than from an item. That makes it
            // the new entry the summary describes.
            return new ListLabelDomUserVariable(this);
        }
    }
}
