using System;

namespace evrilix.ListLabel14
{
  /// <summary>Contains event data for the 'ParameterAutoComplete' event.</summary>
  public class ParameterAutoCompleteEventArgs : EventArgs
  {
  }
}
