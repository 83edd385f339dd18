/*
 * Wraps a paragraph item of the DOM behind typed members, either around an item that already
 * exists or by creating a new item inside a paragraph collection. Creation goes through
 * Initialize, which asks the collection for a new item, takes over its handle and parent, and then
 * inserts this wrapper at the same index. String settings are read and written under fixed keys
 * through GetProperty and SetProperty. Font, Wrapping and OutputFormatter return wrappers around
 * the sub-object that GetObject gives for their key.
 */
using System;
using System.Linq;
using System.Drawing;

namespace evrilix.ListLabel14.Dom
{
  public class ListLabelDomParagraph : ListLabelDomItem
  {
    /// <summary>
    /// Wraps an existing item by reusing its parent and handle; nothing is created or inserted into
    /// any collection.
    /// </summary>
    internal ListLabelDomParagraph(ListLabelDomItem item) : base(item.Parent, item.Handle) { }
    /// <summary>
    /// Both public constructors call this. Handle and parent are copied from the new item before
    /// Insert, so the object placed into the collection refers to that item and not to the handle 0
    /// given to the base constructor.
    /// </summary>
    protected void Initialize(ListLabelDomCollectionParagraphs paragraphCollection, int index)
    {
       ListLabelDomItem newItem = paragraphCollection.NewItem(index, "");
       this.domHandle = newItem.Handle;
       this.internalParentComponent = newItem.Parent;

       // Insert gets the same index as NewItem, so the created item and this wrapper share one
       // position: with index 2, both NewItem and Insert receive 2.
       paragraphCollection.Insert(index, this);
      }

    /// <summary>
    /// Creates a new ListLabelDomParagraph object and appends it to the end of the paragraph collection
    /// </summary>
    /// <param name="paragraphCollection">The collection the new paragraph is added to</param>

    public ListLabelDomParagraph(ListLabelDomCollectionParagraphs paragraphCollection) : base(paragraphCollection.DomItem.Parent, 0)
    {
       // Passing Count as the index appends: with three paragraphs already present, the new one
       // goes in at index 3.
       Initialize(paragraphCollection, paragraphCollection.Count);
    }

    /// <summary>
      /// Creates a new ListLabelDomParagraph object and inserts it at the desired position of the paragraphs collection
    /// </summary>
    /// <param name="paragraphCollection">The collection the new paragraph is added to</param>
    /// <param name="index">The index in the collection where the new item is inserted</param>

    public ListLabelDomParagraph(ListLabelDomCollectionParagraphs paragraphCollection, int index) : base(paragraphCollection.DomItem.Parent, 0)
      {
       Initialize(paragraphCollection, index);
    }

    public string Adjusted
    {
      get
      {
        return GetProperty("Adjusted");
      }
      set
      {
        SetProperty("Adjusted", value);
      }
    }

    public string Alignment
    {
      get
      {
        return GetProperty("Alignment");
      }
      set
      {
        SetProperty("Alignment", value);
      }
    }

    public string Condition
    {
      get
      {
        return GetProperty("Condition");
      }
      set
      {
        SetProperty("Condition", value);
      }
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

    public ListLabelDomPropertyFontExt Font
    {
      get
      {
        // Each read builds a new wrapper around the object returned for "Font". There is no
        // setter, so font changes go through the returned wrapper.
        return (new ListLabelDomPropertyFontExt(this.GetObject("Font")));
      }
    }

    public string LineSpacing
    {
      get
      {
        return GetProperty("LineSpacing");
      }
      set
      {
        SetProperty("LineSpacing", value);
      }
    }

    public ListLabelDomPropertyParagraphWrapping Wrapping
    {
      get
      {
        return (new ListLabelDomPropertyParagraphWrapping(this.GetObject("Wrapping")));
      }
    }

    /// <summary>
    /// Represents formatter properties for paragraph output
    /// </summary>
    public ListLabelDomPropertyOutputFormatterBase OutputFormatter
    {
      get
      {
        // The base formatter wrapper is passed through ListLabelDomHelper.SafeFormatterCast, and
        // the caller receives whatever that helper returns, typed as the base formatter class.
        return ListLabelDomHelper.SafeFormatterCast(new ListLabelDomPropertyOutputFormatterBase(this.GetObject("OutputFormatter")));
      }
    }

    public string OptimizeSpaces
    {
      get
      {
        return GetProperty("OptimizeSpaces");
      }
      set
      {
        SetProperty("OptimizeSpaces", value);
      }
    }

    public string ParagraphSpacing
    {
      get
      {
        return GetProperty("ParagraphSpacing");
      }
      set
      {
        SetProperty("ParagraphSpacing", value);
      }
    }

    public string TabAlignment
    {
      get
      {
        return GetProperty("TabAlignment");
      }
      set
      {
        SetProperty("TabAlignment", value);
      }
    }

    public string TabPosition
    {
      get
      {
        return GetProperty("TabPosition");
      }
      set
      {
        SetProperty("TabPosition", value);
      }
    }

    public string Unerasable
    {
      get
      {
        return GetProperty("Unerasable");
      }
      set
      {
        SetProperty("Unerasable", value);
      }
    }
  }
}
