using System;

namespace evrilix.ListLabel14
{
  /// <summary>Contains event data for the 'ShowHelp' event.</summary>
  public class ShowHelpEventArgs : EventArgs
  {
    private LlHelpType _HelpType;
    private int _ContextId;
    private bool _IsProcessed;
    private System.Windows.Forms.IWin32Window _DesignerWindow;

    /// <summary>
    /// IsProcessed is not a constructor argument, so every new instance starts with it false.
    /// </summary>
    public ShowHelpEventArgs(LlHelpType helpType, int contextId, System.Windows.Forms.IWin32Window designerWindow)
    {
      this._HelpType = helpType;
      this._ContextId = contextId;
      this._DesignerWindow = designerWindow;
    }

    /// <summary>Contains the type of the help request.</summary>
    public LlHelpType HelpType
    {
      get { return this._HelpType; }
    }

    /// <summary>Provides the context ID of the help request.</summary>
    public int ContextId
    {
      get { return this._ContextId; }
    }

    /// <summary>Gets or sets a value indicating whether the event is processed and no further actions are needed.</summary>
    public bool IsProcessed
    {
      get { return this._IsProcessed; }
      // This is the only writable member, so a handler can mark the request as handled. Help type,
      // context ID and window keep their constructed values.
      set { this._IsProcessed = value; }
    }

    /// <summary>Returns the parent window for a designer dialog.</summary>
    public System.Windows.Forms.IWin32Window DesignerWindow
    {
      get { return this._DesignerWindow; }
    }
  }
}
