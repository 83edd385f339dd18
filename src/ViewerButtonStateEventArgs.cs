using System;

namespace evrilix.ListLabel14
{
  /// <summary>Contains event data for the 'ViewerButtonState' event.</summary>
  public class ViewerButtonStateEventArgs : EventArgs
  {
    private int _ButtonId;
    private LlViewerButtonState _State;
    private System.Windows.Forms.IWin32Window _ViewerWindow;

    public ViewerButtonStateEventArgs(int buttonId, LlViewerButtonState state, System.Windows.Forms.IWin32Window viewerWindow)
    {
      this._ButtonId = buttonId;
      this._State = state;
      this._ViewerWindow = viewerWindow;
    }

    /// <summary>The ID of the toolbar button.</summary>
    public int ButtonId
    {
      get { return this._ButtonId; }
    }

    /// <summary>The state of the button; can be changed.</summary>
    public LlViewerButtonState State
    {
      get { return this._State; }
      // The setter changes only this object's stored value, which the party that raised the event
      // has to read back from State.
      set { this._State = value; }
    }

    /// <summary>Returns the preview window.</summary>
    public System.Windows.Forms.IWin32Window ViewerWindow
    {
      get { return this._ViewerWindow; }
    }
  }
}
