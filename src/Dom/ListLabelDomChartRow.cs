using System;
using System.Linq;
using System.Drawing;

namespace evrilix.ListLabel14.Dom
{
  /// <summary>
  /// Wraps one chart row node in the DOM. Every string property reads or writes the named property
  /// through GetProperty/SetProperty, without any conversion or validation.
  /// </summary>
  public class ListLabelDomChartRow : ListLabelDomItem
  {
    /// <summary>
    /// Wraps a node that already exists. It reuses that node's parent and handle and creates
    /// nothing in the DOM.
    /// </summary>
    internal ListLabelDomChartRow(ListLabelDomItem item) : base(item.Parent, item.Handle) { }
    /// <summary>
    /// The public constructors pass handle 0 to the base class, so this method must run before the
    /// object is used.
    /// </summary>
    protected void Initialize(ListLabelDomCollectionChartRows rowCollection, int index)
    {
       // NewItem creates the DOM node at the requested position. This wrapper then adopts its
       // handle and parent.
       ListLabelDomItem newItem = rowCollection.NewItem(index, "");
       this.domHandle = newItem.Handle;
       this.internalParentComponent = newItem.Parent;

       // Insert runs only after the handle and parent are copied. Otherwise the collection would
       // hold a wrapper whose handle is still 0.
       rowCollection.Insert(index, this);
      }

    /// <summary>
    /// Creates a new ListLabelDomChartRow object and appends it to the end of the row collection
    /// </summary>
    /// <param name="rowCollection">The collection the new row is added to</param>

    public ListLabelDomChartRow(ListLabelDomCollectionChartRows rowCollection) : base(rowCollection.DomItem.Parent, 0)
    {
       // Passing the current Count as the index places the new row after the last one.
       Initialize(rowCollection, rowCollection.Count);
    }

    /// <summary>
      /// Creates a new ListLabelDomChartRow object and inserts it at the desired position of the rows collection
    /// </summary>
    /// <param name="rowCollection">The collection the new row is added to</param>
    /// <param name="index">The index in the collection where the new item is inserted</param>

    public ListLabelDomChartRow(ListLabelDomCollectionChartRows rowCollection, int index) : base(rowCollection.DomItem.Parent, 0)
      {
       Initialize(rowCollection, index);
    }

    public string Color
    {
      get
      {
        return GetProperty("Color");
      }
      set
      {
        SetProperty("Color", value);
      }
    }

    public string CoordinateLabel
    {
      get
      {
        return GetProperty("CoordinateLabel");
      }
      set
      {
        SetProperty("CoordinateLabel", value);
      }
    }
    /// <summary>
    /// Each read builds a new wrapper around the object returned by GetObject. Nothing is cached
    /// between calls.
    /// </summary>
    public ListLabelDomPropertyChartLabelCoordinateOnObject CoordinateLabelOnObject
    {
      get
      {
        return (new ListLabelDomPropertyChartLabelCoordinateOnObject(this.GetObject("CoordinateLabelOnObject")));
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

    public string Value
    {
      get
      {
        return GetProperty("Value");
      }
      set
      {
        SetProperty("Value", value);
      }
    }

    public string Visual
    {
      get
      {
        return GetProperty("Visual");
      }
      set
      {
        SetProperty("Visual", value);
      }
    }

    public string Width
    {
      get
      {
        return GetProperty("Width");
      }
      set
      {
        SetProperty("Width", value);
      }
    }

    public string ValueAxisAssignment
    {
        get
        {
            return GetProperty("ValueAxisAssignment");
        }
        set
        {
            SetProperty("ValueAxisAssignment", value);
        }
    }

  }
}
