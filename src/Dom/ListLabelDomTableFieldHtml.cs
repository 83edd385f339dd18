namespace evrilix.ListLabel14.Dom
{
  /// <summary>DOM class of an html table field.</summary>
  public class ListLabelDomTableFieldHtml : ListLabelDomTableFieldBase
  {
    public ListLabelDomTableFieldHtml(ListLabelDomCollectionTableFieldBases itemCollection, int index) : base("LLX:LlHTMLObject", itemCollection, index) { }

    public ListLabelDomTableFieldHtml(ListLabelDomCollectionTableFieldBases itemCollection) : this(itemCollection, itemCollection.Count) { }

    internal ListLabelDomTableFieldHtml(ListLabelDomItem item) : base("LLX:LlHTMLObject", item) { }

    #region Properties/Methods
    /// <summary>List label project property Contents. HTML content to display or URL to load.</summary>
    public string Contents
    {
      get { return GetProperty("Contents"); }
      set { SetProperty("Contents", value); }
    }

    /// <summary>List label project property ExportAsPicture. List label 15 compatibility setting.</summary>
    public string ExportAsPicture
    {
      get { return GetProperty("ExportAsPicture"); }
      set { SetProperty("ExportAsPicture", value); }
    }

    /// <summary>List label project property ProxyServer. Specifies a proxy server for HTTP requests.</summary>
    public string ProxyServer
    {
      get { return GetProperty("ProxyServer"); }
      set { SetProperty("ProxyServer", value); }
    }

    /// <summary>List label project property ContentType. Defines contents as HTML or URL.</summary>
    public string ContentType
    {
      get { return GetProperty("ContentType"); }
      set { SetProperty("ContentType", value); }
    }

    /// <summary>List label project property FitToObject. Resize http content to field size.</summary>
    public string FitToObject
    {
      get { return GetProperty("FitToObject"); }
      set { SetProperty("FitToObject", value); }
    }
    #endregion
  }
}
