using System;

namespace evrilix.ListLabel14
{
  /// <summary>Contains event data for the 'InfoMeter' event.</summary>
  public class InfoMeterEventArgs : EventArgs
  {
    protected LlMeterInfo _CallbackData;

    public InfoMeterEventArgs(LlMeterInfo callbackData)
    {
      this._CallbackData = callbackData;
    }

    /// <summary>The kind of operation (LL_METERJOB_...).</summary>
    public int Job
    {
      get { return this._CallbackData.nJob; }
    }

    /// <summary>The number of steps in all.</summary>
    public int Total
    {
      get { return this._CallbackData.nTotal; }
    }

    /// <summary>The current step.</summary>
    public int Current
    {
      // Progress is Current divided by Total, so 25 of 100 is a quarter; check Total for zero
      // first.
      get { return this._CallbackData.nCurrent; }
    }

    /// <summary>The window of the operation.</summary>
    public System.Windows.Forms.IWin32Window Window
    {
      // Each read wraps hWnd in a new DesignerWindow, so two reads never return the same instance.
      get { return new DesignerWindow(this._CallbackData.hWnd); }
    }

    /// <summary>Gets the underlying callback data.</summary>
    public LlMeterInfo CallbackData
    {
      get { return this._CallbackData; }
    }
  }
}
