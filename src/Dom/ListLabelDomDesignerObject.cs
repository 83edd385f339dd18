using System;
namespace evrilix.ListLabel14.Dom
{

    /// <summary>
    /// This class represents a designer object: an object type added to the designer by an extension
    /// (engine type "LLX:" followed by the object's type name).
    /// </summary>
    public class ListLabelDomDesignerObject : ListLabelDomObjectBase
    {
        /// <summary>
        /// Create a new object at index <c>Count</c> (e.g. append)
        /// </summary>
        /// <param name="objectName">Type name of the designer object</param>
        /// <param name="objectCollection">Matching object collection which will hold this item</param>
        public ListLabelDomDesignerObject(string objectName, ListLabelDomCollectionObjectBases objectCollection) : this(objectName, objectCollection, objectCollection.Count) { }


        /// <summary>
        /// Create new object at specified index
        /// </summary>
        /// <param name="objectName">Type name of the designer object</param>
        /// <param name="objectCollection">Matching object collection which will hold this item</param>
        /// <param name="index">Index where this object will be inserted</param>
        public ListLabelDomDesignerObject(string objectName, ListLabelDomCollectionObjectBases objectCollection, int index) : base("LLX:" + objectName, objectCollection, index) { }

        /// <summary>
        /// Wraps an existing designer object, which keeps the type it has in the project
        /// </summary>
        /// <param name="objectName">Name of the object (the type is read from the object)</param>
        /// <param name="item">The existing object</param>
        internal ListLabelDomDesignerObject(string objectName, ListLabelDomItem item) : base(string.Empty, item)
        {
            // The base receives an empty type, so the type is set here afterwards. ObjectTypeLLX
            // is read after base construction, so it comes from the wrapped object. It gets the
            // same "LLX:" prefix that the creating constructors add.
            InternalObjectType = "LLX:" + ObjectTypeLLX;
        }
    }
}
