using System;

namespace evrilix.ListLabel14
{
  /// <summary>Contains event data for the 'DrawTableLine' event.</summary>
  public class DrawTableLineEventArgs : EventArgs, IDisposable
  {
    private LlTableLine _CallbackData;
    private System.Drawing.Graphics _Graphics;

    /// <summary>
    /// One Graphics per instance over hPaintDC, returned by every read of Graphics and unusable
    /// after Dispose.
    /// </summary>
    public DrawTableLineEventArgs(LlTableLine callbackData)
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

    /// <summary>The type of the table line.</summary>
    public LlTableLineType LineType
    {
      // Unchecked enum cast: a native value without a matching LlTableLineType member passes
      // through as a plain number.
      get { return (LlTableLineType)this._CallbackData.nType; }
    }

    /// <summary>The index of the line on the page.</summary>
    public int PageLine
    {
      get { return this._CallbackData.nPageLine; }
    }

    /// <summary>The index of the line in the table.</summary>
    public int Line
    {
      get { return this._CallbackData.nLine; }
    }

    /// <summary>The index of the line definition in the designer.</summary>
    public int LineDefinition
    {
      get { return this._CallbackData.nLineDef; }
    }

    /// <summary>Indicates whether the line is to be drawn with zebra colouring.</summary>
    public bool Zebra
    {
      // bZebra is already a bool in the callback data, so no nonzero test is needed here.
      get { return this._CallbackData.bZebra; }
    }

    /// <summary>Gets the underlying callback data.</summary>
    public LlTableLine CallbackData
    {
      get { return this._CallbackData; }
    }
  }
}
