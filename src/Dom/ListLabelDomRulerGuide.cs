using System;
using System.Linq;

namespace evrilix.ListLabel14.Dom
{
  /// <summary>
  /// Wraps one ruler guide node. Unlike most DOM wrappers, it converts its values to int and bool.
  /// </summary>
  public class ListLabelDomRulerGuide : ListLabelDomItem
  {
    internal ListLabelDomRulerGuide(ListLabelDomItem item) : base(item.Parent, item.Handle) { }
    /// <summary>
    /// The public constructors give the base class handle 0. The handle only becomes usable once
    /// this method has run.
    /// </summary>
    protected void Initialize(ListLabelDomCollectionRulerGuides rulerGuideCollection, int index)
    {
       ListLabelDomItem newItem = rulerGuideCollection.NewItem(index, "");
       this.domHandle = newItem.Handle;
       this.internalParentComponent = newItem.Parent;

       // The handle and parent must already be copied when Insert runs, so the collection stores a
       // wrapper that points at the new node.
       rulerGuideCollection.Insert(index, this);
      }

    /// <summary>
    /// Creates a new ListLabelDomRulerGuide object and appends it to the end of the rulerGuide collection
    /// </summary>
    /// <param name="rulerGuideCollection">The collection the new rulerGuide is added to</param>

    public ListLabelDomRulerGuide(ListLabelDomCollectionRulerGuides rulerGuideCollection) : base(rulerGuideCollection.DomItem.Parent, 0)
    {
       // Using Count as the index appends the guide after the last one.
       Initialize(rulerGuideCollection, rulerGuideCollection.Count);
    }

    /// <summary>
      /// Creates a new ListLabelDomRulerGuide object and inserts it at the desired position of the rulerGuides collection
    /// </summary>
    /// <param name="rulerGuideCollection">The collection the new rulerGuide is added to</param>
    /// <param name="index">The index in the collection where the new item is inserted</param>

    public ListLabelDomRulerGuide(ListLabelDomCollectionRulerGuides rulerGuideCollection, int index) : base(rulerGuideCollection.DomItem.Parent, 0)
      {
       Initialize(rulerGuideCollection, index);
    }

    public int CatchRangePixels
    {
      get
      {
        // Convert.ToInt32 returns 0 for a null string and throws FormatException for text that is
        // not numeric.
        return Convert.ToInt32(GetProperty("CatchRangePixels"));
      }
      set
      {
        SetProperty("CatchRangePixels", value.ToString());
      }
    }

    public bool Locked
    {
      get
      {
        // The comparison is exact and case-sensitive. "true", an empty string or null all read as
        // false.
        return GetProperty("Locked")=="True";
      }
      set
      {
        // Only the exact strings "True" and "False" are ever written, so a value written here
        // reads back the same.
        SetProperty("Locked", value?"True":"False");
      }
    }

    public int Position
    {
      get
      {
        // A null value reads as 0. Text that cannot be parsed as an integer throws.
        return Convert.ToInt32(GetProperty("Position"));
      }
      set
      {
        SetProperty("Position", value.ToString());
      }
    }
  }
}
