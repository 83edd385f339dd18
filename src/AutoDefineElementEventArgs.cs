using System;

namespace evrilix.ListLabel14
{
  /// <summary>Contains event data for the 'AutoDefineField' and 'AutoDefineVariable' event.</summary>
  public class AutoDefineElementEventArgs : EventArgs
  {
    private bool _IsDesignMode;
    private string _Name;
    private object _Value;
    private int _ProgressPercent;
    private LlFieldType _FieldType;
    private bool _Suppress;

    /// <summary>
    /// Passes Unknown as the field type, so the component picks the type from the value.
    /// </summary>
    public AutoDefineElementEventArgs(bool isDesignMode, string name, object value, int progressPercent)
      : this(isDesignMode, name, value, progressPercent, LlFieldType.Unknown)
    {
    }

    /// <summary>
    /// Suppress is not a parameter and starts false. Handlers may change Name, Value,
    /// ProgressPercent and FieldType, but IsDesignMode stays as given.
    /// </summary>
    public AutoDefineElementEventArgs(bool isDesignMode, string name, object value, int progressPercent, LlFieldType fieldType)
    {
      this._IsDesignMode = isDesignMode;
      this._Name = name;
      this._Value = value;
      this._ProgressPercent = progressPercent;
      this._FieldType = fieldType;
    }

    /// <summary>Indicates whether the element is defined for the designer.</summary>
    public bool IsDesignMode
    {
      get { return this._IsDesignMode; }
    }

    /// <summary>The name of the element; can be changed.</summary>
    public string Name
    {
      get { return this._Name; }
      set { this._Name = value; }
    }

    /// <summary>The value of the element; can be changed.</summary>
    public object Value
    {
      get { return this._Value; }
      set { this._Value = value; }
    }

    /// <summary>The progress in percent; can be changed.</summary>
    public int ProgressPercent
    {
      get { return this._ProgressPercent; }
      set { this._ProgressPercent = value; }
    }

    /// <summary>The type of the element; Unknown lets the component choose it from the value.</summary>
    public LlFieldType FieldType
    {
      get { return this._FieldType; }
      set { this._FieldType = value; }
    }

    /// <summary>Set to true to leave the element out.</summary>
    public bool Suppress
    {
      get { return this._Suppress; }
      set { this._Suppress = value; }
    }
  }
}
