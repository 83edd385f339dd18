using System;

namespace evrilix.ListLabel14
{
  /// <summary>Contains event data for the 'ChangeDCPropertiesDoc' event.</summary>
  public class ChangeDCPropertiesDocEventArgs : PrinterEventArgs
  {
    /// <summary>
    /// Adds nothing to PrinterEventArgs; the type only tells the events apart.
    /// </summary>
    public ChangeDCPropertiesDocEventArgs(LlPrinter callbackData) : base(callbackData)
    {
    }
  }
}
