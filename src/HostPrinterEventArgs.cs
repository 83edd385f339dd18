using System;

namespace evrilix.ListLabel14
{
  /// <summary>Contains event data for the 'HostPrinter' event.</summary>
  public class HostPrinterEventArgs : PrinterEventArgs
  {
    private int _ResultValue;

    public HostPrinterEventArgs(LlPrinter callbackData) : base(callbackData)
    {
    }

    /// <summary>The value returned to the engine.</summary>
    public int ResultValue
    {
      get { return this._ResultValue; }
      // Defaults to zero, the int default, when no handler assigns a value.
      set { this._ResultValue = value; }
    }
  }
}
