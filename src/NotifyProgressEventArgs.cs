using System;

namespace evrilix.ListLabel14
{
  /// <summary>Contains event data for the 'NotifyProgress' event.</summary>
  public class NotifyProgressEventArgs : EventArgs
  {
    private string _BoxText;
    private int _Percentage;

    /// <summary>
    /// Only the incoming value of boxText is read; the caller's variable is never written back, and
    /// BoxText has no setter.
    /// </summary>
    public NotifyProgressEventArgs(ref string boxText, int percentage)
    {
      this._BoxText = boxText;
      this._Percentage = percentage;
    }

    /// <summary>The text of the progress box.</summary>
    public string BoxText
    {
      get { return this._BoxText; }
    }

    /// <summary>The progress in percent.</summary>
    public int Percentage
    {
      get { return this._Percentage; }
    }
  }
}
