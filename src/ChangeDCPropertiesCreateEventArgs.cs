using System;

namespace evrilix.ListLabel14
{
  /// <summary>Contains event data for the 'ChangeDCPropertiesCreate' event.</summary>
  public class ChangeDCPropertiesCreateEventArgs : PrinterEventArgs
  {
    /// <summary>
    /// Adds nothing to PrinterEventArgs; the type only tells the events apart.
    /// </summary>
    public ChangeDCPropertiesCreateEventArgs(LlPrinter callbackData) : base(callbackData)
    {
    }
  }
}
