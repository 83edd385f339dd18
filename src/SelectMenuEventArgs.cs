using System;

namespace evrilix.ListLabel14
{
  /// <summary>Contains event data for the 'SelectMenu' event.</summary>
  public class SelectMenuEventArgs : EventArgs
  {
    private int _MenuId;
    private System.Windows.Forms.IWin32Window _DesignerWindow;
    private bool _IsProcessed;

    public SelectMenuEventArgs(int menuId, System.Windows.Forms.IWin32Window designerWindow)
    {
      // IsProcessed is not set here and starts false, so a handler that ignores the event leaves
      // the click not marked as handled.
      this._MenuId = menuId;
      this._DesignerWindow = designerWindow;
    }

    /// <summary>The ID of the menu item or toolbar button that was clicked.</summary>
    public int MenuId
    {
      get { return this._MenuId; }
    }

    /// <summary>Returns the designer window.</summary>
    public System.Windows.Forms.IWin32Window DesignerWindow
    {
      get { return this._DesignerWindow; }
    }

    /// <summary>Set to true if the application handled the click.</summary>
    public bool IsProcessed
    {
      get { return this._IsProcessed; }
      set { this._IsProcessed = value; }
    }
  }
}
