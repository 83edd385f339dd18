using System;

namespace evrilix.ListLabel14
{
  /// <summary>Contains event data for the 'PrintJobInfo' event.</summary>
  public class PrintJobInfoEventArgs : EventArgs
  {
    protected LlPrintJobInfo _CallbackData;

    /// <summary>
    /// Each property forwards to a field of the stored callback data; nothing is validated here, so
    /// the values reflect that data as stored.
    /// </summary>
    public PrintJobInfoEventArgs(LlPrintJobInfo callbackData)
    {
      this._CallbackData = callbackData;
    }

    /// <summary>The name of the printer.</summary>
    public string Device
    {
      get { return this._CallbackData.pszDevice; }
    }

    /// <summary>The ID of the print job.</summary>
    public int JobId
    {
      get { return this._CallbackData.nJobId; }
    }

    /// <summary>The status of the print job (JOB_STATUS_...).</summary>
    public int Status
    {
      get { return this._CallbackData.nStatus; }
    }

    /// <summary>Gets the underlying callback data.</summary>
    public LlPrintJobInfo CallbackData
    {
      get { return this._CallbackData; }
    }
  }
}
