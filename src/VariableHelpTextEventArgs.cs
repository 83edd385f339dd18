using System;

namespace evrilix.ListLabel14
{
  /// <summary>Contains event data for the 'VariableHelpText' event.</summary>
  public class VariableHelpTextEventArgs : EventArgs
  {
    private string _VariableName;
    private string _HelpText;

    /// <summary>
    /// HelpText stays null until a handler sets it; the variable name is fixed at construction.
    /// </summary>
    public VariableHelpTextEventArgs(string variableName)
    {
      this._VariableName = variableName;
    }

    /// <summary>The name of the variable or field.</summary>
    public string VariableName
    {
      get { return this._VariableName; }
    }

    /// <summary>The description text to show for the variable or field.</summary>
    public string HelpText
    {
      get { return this._HelpText; }
      set { this._HelpText = value; }
    }
  }
}
