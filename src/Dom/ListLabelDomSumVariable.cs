using System;
using System.Linq;

namespace evrilix.ListLabel14.Dom
{
  /// <summary>
  /// Wraps one sum variable node. All of its properties pass strings through unchanged.
  /// </summary>
  public class ListLabelDomSumVariable : ListLabelDomItem
  {
    internal ListLabelDomSumVariable(ListLabelDomItem item) : base(item.Parent, item.Handle) { }
    /// <summary>
    /// The public constructors pass handle 0, so this method must assign the real handle before the
    /// object is used.
    /// </summary>
    protected void Initialize(ListLabelDomCollectionSumVariables sumVariableCollection, int index)
    {
       ListLabelDomItem newItem = sumVariableCollection.NewItem(index, "");
       this.domHandle = newItem.Handle;
       // The parent and handle come from the node NewItem created. Both are set before Insert so
       // the collection receives a complete wrapper.
       this.internalParentComponent = newItem.Parent;

       sumVariableCollection.Insert(index, this);
      }

    /// <summary>
    /// Creates a new ListLabelDomSumVariable object and appends it to the end of the sumVariable collection
    /// </summary>
    /// <param name="sumVariableCollection">The collection the new sumVariable is added to</param>

    public ListLabelDomSumVariable(ListLabelDomCollectionSumVariables sumVariableCollection) : base(sumVariableCollection.DomItem.Parent, 0)
    {
       // Passing Count as the index appends the variable at the end.
       Initialize(sumVariableCollection, sumVariableCollection.Count);
    }

    /// <summary>
      /// Creates a new ListLabelDomSumVariable object and inserts it at the desired position of the sumVariables collection
    /// </summary>
    /// <param name="sumVariableCollection">The collection the new sumVariable is added to</param>
    /// <param name="index">The index in the collection where the new item is inserted</param>

    public ListLabelDomSumVariable(ListLabelDomCollectionSumVariables sumVariableCollection, int index) : base(sumVariableCollection.DomItem.Parent, 0)
      {
       Initialize(sumVariableCollection, index);
    }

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

    /// <summary>
    /// Unlike RulerGuide.Locked, this flag is stored as a raw string. Any text is accepted and
    /// returned unchanged.
    /// </summary>
    public string IsPageSum
    {
      get
      {
        return GetProperty("IsPageSum");
      }
      set
      {
        SetProperty("IsPageSum", value);
      }
    }
  }
}
