/*
 * Wraps a table field whose object type is "LLX:" plus the given object name; beyond the base
 * field members, it only reads and writes Height.
 */
namespace evrilix.ListLabel14.Dom
{
  /// <summary>DOM class of a designer object.</summary>
  public class ListLabelDomTableFieldDesignerObject : ListLabelDomTableFieldBase
  {
    /// <summary>
    /// The base constructor asks the collection for a new item of that type at index, then inserts
    /// this wrapper at the same index.
    /// </summary>
    public ListLabelDomTableFieldDesignerObject(string objectName, ListLabelDomCollectionTableFieldBases itemCollection, int index) : base("LLX:" + objectName, itemCollection, index) { }

    /// <summary>
    /// Passing Count as the index appends the field after the last one.
    /// </summary>
    public ListLabelDomTableFieldDesignerObject(string objectName, ListLabelDomCollectionTableFieldBases itemCollection) : this(objectName, itemCollection, itemCollection.Count) { }

    internal ListLabelDomTableFieldDesignerObject(string objectName, ListLabelDomItem item) : base("LLX:" + objectName, item) { }

    #region Properties/Methods
    /// <summary>List label project property Height. Height of the object.</summary>
    public string Height
    {
      get { return GetProperty("Height"); }
      set { SetProperty("Height", value); }
    }
    #endregion
  }
}
