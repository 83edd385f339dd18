using System;

namespace evrilix.ListLabel14
{
  /// <summary>Contains event data for the 'DrawTableField' event.</summary>
  public class DrawTableFieldEventArgs : EventArgs, IDisposable
  {
    private LlTableField _CallbackData;
    private System.Drawing.Graphics _Graphics;

    /// <summary>
    /// One Graphics per instance over hPaintDC, returned by every read of Graphics and unusable
    /// after Dispose.
    /// </summary>
    public DrawTableFieldEventArgs(LlTableField callbackData)
    {
      this._CallbackData = callbackData;
      this._Graphics = GDIPlusHelper.GetGraphicsFromhDC(callbackData.hPaintDC);
    }

    public void Dispose()
    {
      this._Graphics.Dispose();
    }

    /// <summary>Contains a reference to the System.Drawing.Graphics object that represents the drawing surface.</summary>
    public System.Drawing.Graphics Graphics
    {
      get { return this._Graphics; }
    }

    /// <summary>Contains the bounds of the area to be painted.</summary>
    public System.Drawing.Rectangle ClipRectangle
    {
      get { return (System.Drawing.Rectangle)this._CallbackData.rcPaint; }
    }

    /// <summary>The type of the table field.</summary>
    public LlTableFieldType FieldType
    {
      // Unchecked enum cast: a native value without a matching LlTableFieldType member passes
      // through as a plain number.
      get { return (LlTableFieldType)this._CallbackData.nType; }
    }

    /// <summary>The index of the line definition in the designer.</summary>
    public int LineDefinition
    {
      get { return this._CallbackData.nLineDef; }
    }

    /// <summary>The index of the field in the line.</summary>
    public int Index
    {
      get { return this._CallbackData.nIndex; }
    }

    /// <summary>Gets the underlying callback data.</summary>
    public LlTableField CallbackData
    {
      get { return this._CallbackData; }
    }
  }
}
