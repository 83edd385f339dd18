using System;

namespace evrilix.ListLabel14
{
  /// <summary>Contains event data for the 'DefineElements' event.</summary>
  public class DefineElementsEventArgs : EventArgs
  {
    private object _UserData;
    private bool _IsDesignMode;
    private int _ProgressPercent;
    private bool _IsLastRecord;
    private bool _ResetProjectState;

    /// <summary>
    /// All five values are stored as passed, with no checks. UserData and IsDesignMode stay fixed,
    /// while the other three have setters so a handler can change them.
    /// </summary>
    public DefineElementsEventArgs(object userData, bool isDesignMode, int progressPercent, bool isLastRecord, bool resetProjectState)
    {
      this._UserData = userData;
      this._IsDesignMode = isDesignMode;
      this._ProgressPercent = progressPercent;
      this._IsLastRecord = isLastRecord;
      this._ResetProjectState = resetProjectState;
    }

    /// <summary>Returns the user data.</summary>
    public object UserData
    {
      get { return this._UserData; }
    }

    /// <summary>Returns a value indicating whether 'DefineElements' is called in the design mode.</summary>
    public bool IsDesignMode
    {
      get { return this._IsDesignMode; }
    }

    /// <summary>Specifies the progress bar value (0% - 100%) during report preparation.</summary>
    public int ProgressPercent
    {
      get { return this._ProgressPercent; }
      // Any int is accepted here and in the constructor, so keeping the value within 0–100 is up
      // to whoever sets it.
      set { this._ProgressPercent = value; }
    }

    /// <summary>Specifies whether or not the current record is the last one.</summary>
    public bool IsLastRecord
    {
      get { return this._IsLastRecord; }
      set { this._IsLastRecord = value; }
    }

    /// <summary>Specifies whether or not the project state is restored before the next call of "DefineElement".</summary>
    public bool ResetProjectState
    {
      get { return this._ResetProjectState; }
      set { this._ResetProjectState = value; }
    }
  }
}
