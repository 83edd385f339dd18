using System;

namespace evrilix.ListLabel14
{
  /// <summary>Contains event data for the 'AutoDefineTable', 'AutoDefineTableRelation' and 'AutoDefineTableSortOrder' event.</summary>
  public class AutoDefineDataItemEventArgs : EventArgs
  {
    private string _TableName;
    private string _Name;
    private bool _Suppress;

    /// <summary>
    /// Suppress starts false, so an item is kept unless a handler sets it. TableName stays as
    /// given, and only Name can be changed afterwards.
    /// </summary>
    public AutoDefineDataItemEventArgs(string tableName, string name)
    {
      this._TableName = tableName;
      this._Name = name;
    }

    /// <summary>The table the item belongs to.</summary>
    public string TableName
    {
      get { return this._TableName; }
    }

    /// <summary>The name of the table, relation or sort order; can be changed.</summary>
    public string Name
    {
      get { return this._Name; }
      set { this._Name = value; }
    }

    /// <summary>Set to true to leave the item out.</summary>
    public bool Suppress
    {
      get { return this._Suppress; }
      set { this._Suppress = value; }
    }
  }
}
