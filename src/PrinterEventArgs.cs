using System;

namespace evrilix.ListLabel14
{
  /// <summary>Contains the printer data of the 'HostPrinter' and 'ChangeDCProperties...' events.</summary>
  public class PrinterEventArgs : EventArgs
  {
    protected LlPrinter _CallbackData;

    public PrinterEventArgs(LlPrinter callbackData)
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
      // The setter writes into the stored callback data, so CallbackData returns the changed DC
      // afterwards.
      set { this._CallbackData.hDC = value; }
    }

    /// <summary>The page orientation; can be changed.</summary>
    public int Orientation
    {
      get { return this._CallbackData.nOrientation; }
      // As with DC, the new orientation goes into the stored callback data that CallbackData
      // returns.
      set { this._CallbackData.nOrientation = value; }
    }

    /// <summary>Gets the underlying callback data.</summary>
    public LlPrinter CallbackData
    {
      get { return this._CallbackData; }
    }
  }
}
