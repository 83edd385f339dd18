using System;

namespace evrilix.ListLabel14
{
  /// <summary>Contains event data for the 'SaveFilename' event.</summary>
  public class SaveFilenameEventArgs : EventArgs
  {
    private string _FileName;

    /// <summary>
    /// The name is stored unchanged; these args offer no way to replace it.
    /// </summary>
    public SaveFilenameEventArgs(string fileName)
    {
      this._FileName = fileName;
    }

    /// <summary>The name of the project file.</summary>
    public string FileName
    {
      get { return this._FileName; }
    }
  }
}
