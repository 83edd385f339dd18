using System;

namespace evrilix.ListLabel14
{
  /// <summary>Contains event data for the 'GetActionState' event.</summary>
  public class GetActionStateEventArgs : EventArgs
  {
    private LlActionState _ActionState;

    public GetActionStateEventArgs(LlActionState actionState)
    {
      this._ActionState = actionState;
    }

    /// <summary>The state of the designer action; can be changed.</summary>
    public LlActionState ActionState
    {
      get { return this._ActionState; }
      // The setter is the only way a handler can change the state these event data carry.
      set { this._ActionState = value; }
    }
  }
}
