using System;
using System.Linq;

namespace evrilix.ListLabel14.Dom
{
  /// <summary>
  /// Wraps one user variable node. Contents and Name are passed to the DOM as plain strings.
  /// </summary>
  public class ListLabelDomUserVariable : ListLabelDomItem
  {
    internal ListLabelDomUserVariable(ListLabelDomItem item) : base(item.Parent, item.Handle) { }
    /// <summary>
    /// The public constructors start with handle 0. This method replaces it with the handle of the
    /// newly created node.
    /// </summary>
    protected void Initialize(ListLabelDomCollectionUserVariables userVariableCollection, int index)
    {
       ListLabelDomItem newItem = userVariableCollection.NewItem(index, "");
       this.domHandle = newItem.Handle;
       this.internalParentComponent = newItem.Parent;

       // Insert comes after the handle and parent are copied, so the collection never stores a
       // wrapper that still has handle 0.
       userVariableCollection.Insert(index, this);
      }

    /// <summary>
    /// Creates a new ListLabelDomUserVariable object and appends it to the end of the userVariable collection
    /// </summary>
    /// <param name="userVariableCollection">The collection the new userVariable is added to</param>

    public ListLabelDomUserVariable(ListLabelDomCollectionUserVariables userVariableCollection) : base(userVariableCollection.DomItem.Parent, 0)
    {
       // Using the current Count as the index appends the variable after the last one.
       Initialize(userVariableCollection, userVariableCollection.Count);
    }

    /// <summary>
      /// Creates a new ListLabelDomUserVariable object and inserts it at the desired position of the userVariables collection
    /// </summary>
    /// <param name="userVariableCollection">The collection the new userVariable is added to</param>
    /// <param name="index">The index in the collection where the new item is inserted</param>

    public ListLabelDomUserVariable(ListLabelDomCollectionUserVariables userVariableCollection, int index) : base(userVariableCollection.DomItem.Parent, 0)
      {
       Initialize(userVariableCollection, index);
    }

    /// <summary>
    /// No conversion or validation is done here. The value goes to the DOM exactly as given.
    /// </summary>
    public string Contents
    {
      get
      {
        return GetProperty("Contents");
      }
      set
      {
        SetProperty("Contents", value);
      }
    }

    public string Name
    {
      get
      {
        return GetProperty("Name");
      }
      set
      {
        SetProperty("Name", value);
      }
    }
  }
}
