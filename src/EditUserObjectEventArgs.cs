using System;

namespace evrilix.ListLabel14
{
  /// <summary>Contains event data for the 'EditUserObject' event.</summary>
  public class EditUserObjectEventArgs : EventArgs
  {
    private LlEditUserObj _CallbackData;

    public EditUserObjectEventArgs(LlEditUserObj callbackData)
    {
      this._CallbackData = callbackData;
    }

    /// <summary>Contains the name of this UserObject element.</summary>
    public string Name
    {
      get { return this._CallbackData.pszName; }
    }

    /// <summary>Contains the parameter string of this UserObject element.</summary>
    public string Parameters
    {
      get { return this._CallbackData.pszParameters; }
      // Writes into the stored callback data, so CallbackData afterwards returns the data with the
      // new parameters.
      set { this._CallbackData.pszParameters = value; }
    }

    /// <summary>Contains a reference to the designer window to properly associate modal designer dialogs.</summary>
    public System.Windows.Forms.IWin32Window DesignerWindow
    {
      // Builds a new wrapper around hWnd on every read.
      get { return new DesignerWindow(this._CallbackData.hWnd); }
    }

    /// <summary>Gets the underlying data that describes this user object event.</summary>
    public LlEditUserObj CallbackData
    {
      get { return this._CallbackData; }
    }
  }
}
