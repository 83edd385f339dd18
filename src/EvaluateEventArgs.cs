using System;

namespace evrilix.ListLabel14
{
  /// <summary>Contains event data for the 'Evaluate' event.</summary>
  public class EvaluateEventArgs : EventArgs
  {
    /// <summary>
    /// Callback data is kept as passed in; every property below reads or writes this one field.
    /// </summary>
    protected LlExtFct _CallbackData;

    public EvaluateEventArgs(LlExtFct callbackData)
    {
      this._CallbackData = callbackData;
    }

    /// <summary>The argument of the External$ function.</summary>
    public string Contents
    {
      get { return this._CallbackData.pszContents; }
    }

    /// <summary>False while the expression is only checked, true when it is evaluated.</summary>
    public bool IsEvaluating
    {
      // Any nonzero bEvaluate counts as evaluating; only zero means the expression is merely being
      // checked.
      get { return this._CallbackData.bEvaluate != 0; }
    }

    /// <summary>The result of the function.</summary>
    public string ResultValue
    {
      get { return this._CallbackData.pszResult; }
      // The setter writes into the stored callback data, which CallbackData then returns.
      set { this._CallbackData.pszResult = value; }
    }

    /// <summary>Gets the underlying callback data.</summary>
    public LlExtFct CallbackData
    {
      get { return this._CallbackData; }
    }
  }
}
