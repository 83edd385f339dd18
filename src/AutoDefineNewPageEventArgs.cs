using System;

namespace evrilix.ListLabel14
{
  /// <summary>Contains event data for the 'AutoDefineNewPage' event.</summary>
  public class AutoDefineNewPageEventArgs : EventArgs
  {
    private bool _IsDesignMode;

    /// <summary>
    /// IsDesignMode is fixed here, and the event data holds nothing a handler can change.
    /// </summary>
    public AutoDefineNewPageEventArgs(bool isDesignMode)
    {
      this._IsDesignMode = isDesignMode;
    }

    /// <summary>Indicates whether the page is defined for the designer.</summary>
    public bool IsDesignMode
    {
      get { return this._IsDesignMode; }
    }
  }
}
