using System;

namespace evrilix.ListLabel14
{
  /// <summary>Contains event data for the 'ViewerButtonClicked' event.</summary>
  public class ViewerButtonClickedEventArgs : EventArgs
  {
    private int _ButtonId;
    private System.Windows.Forms.IWin32Window _ViewerWindow;
    private bool _IsProcessed;

    /// <summary>
    /// IsProcessed starts false; a handler sets it to true to mark the click as handled. Both
    /// arguments are stored without checks.
    /// </summary>
    public ViewerButtonClickedEventArgs(int buttonId, System.Windows.Forms.IWin32Window viewerWindow)
    {
      this._ButtonId = buttonId;
      this._ViewerWindow = viewerWindow;
    }

    /// <summary>The ID of the toolbar button.</summary>
    public int ButtonId
    {
      get { return this._ButtonId; }
    }

    /// <summary>Returns the preview window.</summary>
    public System.Windows.Forms.IWin32Window ViewerWindow
    {
      get { return this._ViewerWindow; }
    }

    /// <summary>Set to true if the application handled the click.</summary>
    public bool IsProcessed
    {
      get { return this._IsProcessed; }
      set { this._IsProcessed = value; }
    }
  }
}
