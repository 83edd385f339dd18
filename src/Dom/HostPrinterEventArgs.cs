using System;

namespace evrilix.ListLabel14
{
  /// <summary>Contains event data for the 'HostPrinter' event.</summary>
  public class HostPrinterEventArgs : EventArgs
  {
    protected LlPrinter _CallbackData;
    private int _ResultValue;

    public HostPrinterEventArgs(LlPrinter callbackData)
    {
      this._CallbackData = callbackData;
    }

    /// <summary>The printer command (LL_PRN_...).</summary>
    public int Command
    {
      get { return this._CallbackData.nCmd; }
    }

    /// <summary>The printer's device context; can be changed.</summary>
    public System.IntPtr DC
    {
      get { return this._CallbackData.hDC; }
      set { this._CallbackData.hDC = value; }
    }

    /// <summary>The page orientation; can be changed.</summary>
    public int Orientation
    {
      get { return this._CallbackData.nOrientation; }
      set { this._CallbackData.nOrientation = value; }
    }

    /// <summary>The value returned to the engine.</summary>
    public int ResultValue
    {
      get { return this._ResultValue; }
      set { this._ResultValue = value; }
    }

    /// <summary>Gets the underlying callback data.</summary>
    public LlPrinter CallbackData
    {
      get { return this._CallbackData; }
    }
  }
}
