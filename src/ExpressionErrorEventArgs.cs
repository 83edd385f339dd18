using System;

namespace evrilix.ListLabel14
{
  /// <summary>Contains event data for the 'ExpressionError' event.</summary>
  public class ExpressionErrorEventArgs : EventArgs
  {
    private string _Error;

    /// <summary>
    /// The error text is stored as given and cannot be changed after construction.
    /// </summary>
    public ExpressionErrorEventArgs(string error)
    {
      this._Error = error;
    }

    /// <summary>The text of the expression error.</summary>
    public string Error
    {
      get { return this._Error; }
    }
  }
}
