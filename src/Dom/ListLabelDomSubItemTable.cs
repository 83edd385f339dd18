using System;

namespace evrilix.ListLabel14.Dom
{
  /// <summary>DOM class of a table.</summary>
  public class ListLabelDomSubItemTable : ListLabelDomSubItemBase
  {
    public ListLabelDomSubItemTable(ListLabelDomCollectionSubItemBases itemCollection) : this(itemCollection, itemCollection.Count) { }

    public ListLabelDomSubItemTable(ListLabelDomCollectionSubItemBases itemCollection, int index) : base("Table", itemCollection, index) { }

    internal ListLabelDomSubItemTable(ListLabelDomItem item) : base("Table", item) { }

    ListLabelDomCollectionSubItemBases subItemCollection;
    public ListLabelDomCollectionSubItemBases SubItems
    {
      get
      {
        if (this.subItemCollection == null)
          this.subItemCollection = new ListLabelDomCollectionSubItemBases(GetObject("SubItems"));
        return this.subItemCollection;
      }
    }

    #region Properties/Methods
    /// <summary>List label project property PageBreakCondition. Define a page-break when condition is fulfilled.</summary>
    public string PageBreakCondition
    {
      get { return GetProperty("PageBreakCondition"); }
      set { SetProperty("PageBreakCondition", value); }
    }

    /// <summary>List label project property DefaultFrame. Frame setting of new field.</summary>
    public ListLabelDomPropertyFrame DefaultFrame
    {
      get { return new ListLabelDomPropertyFrame(GetObject("DefaultFrame")); }
    }

    /// <summary>List label project property FixedSize. Field borders will not change when some fields in the table are empty.</summary>
    public ListLabelDomPropertyFixedSize FixedSize
    {
      get { if (this.PropertyExists("FixedSize")) return new ListLabelDomPropertyFixedSize(GetObject("FixedSize")); return null; }
    }

    /// <summary>List label project property LineOptions. Frame and format for separator lines.</summary>
    public ListLabelDomPropertyLineOptions LineOptions
    {
      get { return new ListLabelDomPropertyLineOptions(GetObject("LineOptions")); }
    }

    ListLabelDomPropertyTableLines lines;
    /// <summary>List label project property Lines. Header, data and footer lines of the table.</summary>
    public ListLabelDomPropertyTableLines Lines
    {
      get
      {
        if (this.lines == null)
          this.lines = new ListLabelDomPropertyTableLines(GetObject("Lines"));
        return this.lines;
      }
    }

    /// <summary>List label project property ShowSeparatorTickmarks. True to show tickmarks at phisycal line breaks.</summary>
    public string ShowSeparatorTickmarks
    {
      get { try { return GetProperty("ShowSeparatorTickmarks"); } catch (LL_UnknownProperty_Exception) { return string.Empty; } }
      set { try { SetProperty("ShowSeparatorTickmarks", value); } catch (LL_UnknownProperty_Exception) { } }
    }

    /// <summary>List label project property TableId. Defines the data source.</summary>
    public string TableId
    {
      get { try { return GetProperty("TableID"); } catch (LL_UnknownProperty_Exception) { return string.Empty; } }
      set { try { SetProperty("TableID", value); } catch (LL_UnknownProperty_Exception) { } }
    }

    /// <summary>List label project property RelationId. Defines the parent table.</summary>
    public string RelationId
    {
      get { try { return GetProperty("RelationID"); } catch (LL_UnknownProperty_Exception) { return string.Empty; } }
      set { try { SetProperty("RelationID", value); } catch (LL_UnknownProperty_Exception) { } }
    }

    /// <summary>List label project property SortOrderId. Defines the sort order.</summary>
    public string SortOrderId
    {
      get { try { return GetProperty("SortOrderID"); } catch (LL_UnknownProperty_Exception) { return string.Empty; } }
      set { try { SetProperty("SortOrderID", value); } catch (LL_UnknownProperty_Exception) { } }
    }
    #endregion
  }
}
