using System;

namespace evrilix.ListLabel14
{
  /// <summary>Contains event data for the 'ModifyMenu' event.</summary>
  public class ModifyMenuEventArgs : EventArgs
  {
    private System.IntPtr _Handle;
    private System.Windows.Forms.IWin32Window _DesignerWindow;

    /// <summary>
    /// Both values are stored as given; nothing is validated, so handle may be IntPtr.Zero and
    /// designerWindow may be null.
    /// </summary>
    public ModifyMenuEventArgs(System.IntPtr handle, System.Windows.Forms.IWin32Window designerWindow)
    {
      this._Handle = handle;
      this._DesignerWindow = designerWindow;
    }

    /// <summary>Provides the handle of the designer's menu.</summary>
    public System.IntPtr Handle
    {
      get { return this._Handle; }
    }

    /// <summary>Returns the designer window.</summary>
    public System.Windows.Forms.IWin32Window DesignerWindow
    {
      get { return this._DesignerWindow; }
    }
  }
}
