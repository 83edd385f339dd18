namespace evrilix.ListLabel14.Dom
{
  /// <summary>DOM base class of a subtable.</summary>
  public class ListLabelDomSubItemBase : ListLabelDomItem
  {
    protected ListLabelDomSubItemBase(string objectType, ListLabelDomCollectionSubItemBases itemCollection, int index)
    {
      ListLabelDomItem newSubitem = itemCollection.NewItem(index, objectType);
      this.domHandle = newSubitem.Handle;
      this.internalParentComponent = newSubitem.Parent;
      itemCollection.Insert(index, this);

      this.InternalObjectType = objectType;
    }
    internal ListLabelDomSubItemBase(string objectType, ListLabelDomItem item) : base(item.Parent, item.Handle)
    {
      this.InternalObjectType = objectType;
    }

    /// <summary>List label project property ObjectType. Type of the element (table, graphic, crosstab...).</summary>
    internal string ObjectType
    {
      get { return GetProperty("ObjectType"); }
    }


    #region Properties/Methods

    /// <summary>List label project property BreakBefore. Page-break before this table.</summary>
    public string BreakBefore
    {
      get { try { return GetProperty("BreakBefore"); } catch (LL_UnknownProperty_Exception) { return string.Empty; } }
      set { try { SetProperty("BreakBefore", value); } catch (LL_UnknownProperty_Exception) { } }
    }

    /// <summary>List label project property Bookmark. Defines an export bookmark.</summary>
    public ListLabelDomPropertyBookmark Bookmark
    {
      get { try { return new ListLabelDomPropertyBookmark(GetObject("Bookmark")); } catch (LL_UnknownProperty_Exception) { return null; } }
    }

    /// <summary>List label project property Columns. Defines the table as a multiple column element.</summary>
    public ListLabelDomPropertyColumns Columns
    {
      get { try { if (this.PropertyExists("Columns")) return new ListLabelDomPropertyColumns(GetObject("Columns")); } catch (LL_UnknownProperty_Exception) { return null; } return null; }
    }

    /// <summary>List label project property Filter. Evaluated data filter.</summary>
    public string Filter
    {
      get { return GetProperty("Filter"); }
      set { SetProperty("Filter", value); }
    }

    /// <summary>List label project property Name. Internal table name.</summary>
    public string Name
    {
      get { try { return GetProperty("Name"); } catch (LL_UnknownProperty_Exception) { return string.Empty; } }
      set { try { SetProperty("Name", value); } catch (LL_UnknownProperty_Exception) { } catch (LL_InvalidOperation_Exception) { } }
    }

    /// <summary>List label project property DistanceTop. Object distance from the top of band.</summary>
    public string DistanceTop
    {
      get { try { return GetProperty("DistanceTop"); } catch (LL_UnknownProperty_Exception) { return string.Empty; } }
      set { try { SetProperty("DistanceTop", value); } catch (LL_UnknownProperty_Exception) { } }
    }

    /// <summary>List label project property Condition. Condition for printing.</summary>
    public string Condition
    {
      get { try { return GetProperty("Condition"); } catch (LL_UnknownProperty_Exception) { return string.Empty; } }
      set { try { SetProperty("Condition", value); } catch (LL_UnknownProperty_Exception) { } }
    }
    #endregion
  }
}
