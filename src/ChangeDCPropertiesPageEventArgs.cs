using System;

namespace evrilix.ListLabel14
{
  /// <summary>Contains event data for the 'ChangeDCPropertiesPage' event.</summary>
  public class ChangeDCPropertiesPageEventArgs : PrinterEventArgs
  {
    /// <summary>
    /// Adds nothing to PrinterEventArgs; the type only tells the events apart.
    /// </summary>
    public ChangeDCPropertiesPageEventArgs(LlPrinter callbackData) : base(callbackData)
    {
    }
  }
}
