using System;

namespace evrilix.ListLabel14
{
  /// <summary>Contains event data for the 'DesignerPrintJob' event.</summary>
  public class DesignerPrintJobEventArgs : EventArgs
  {
    protected LlDesignerPrintJobInfo _CallbackData;
    private int _ReturnValue;

    /// <summary>
    /// Every getter reads from the stored callback data. ReturnValue alone belongs to this object,
    /// and it starts at 0.
    /// </summary>
    public DesignerPrintJobEventArgs(LlDesignerPrintJobInfo callbackData)
    {
      this._CallbackData = callbackData;
    }

    /// <summary>What the designer asks for.</summary>
    public LlDesignerPrintJob Function
    {
      // The number is cast without a check, so values that LlDesignerPrintJob does not name come
      // through as plain numbers.
      get { return (LlDesignerPrintJob)this._CallbackData.nFunction; }
    }

    /// <summary>The project file to print.</summary>
    public string ProjectFileName
    {
      get { return this._CallbackData.pszProjectFileName; }
    }

    /// <summary>The name of the project in the designer.</summary>
    public string OriginalProjectFileName
    {
      get { return this._CallbackData.pszOriginalProjectFileName; }
    }

    /// <summary>The largest number of pages to print, 0 for all.</summary>
    public int Pages
    {
      // 0 means all pages.
      get { return this._CallbackData.nPages; }
    }

    /// <summary>The designer's event that is set when the print job changes its state.</summary>
    public System.IntPtr Event
    {
      get { return this._CallbackData.hEvent; }
    }

    /// <summary>The value returned to the designer.</summary>
    public int ReturnValue
    {
      get { return this._ReturnValue; }
      set { this._ReturnValue = value; }
    }

    /// <summary>Gets the underlying callback data.</summary>
    public LlDesignerPrintJobInfo CallbackData
    {
      get { return this._CallbackData; }
    }
  }
}
