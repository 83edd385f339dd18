using System;

namespace evrilix.ListLabel14
{
  /// <summary>Contains event data for the 'DrawPage' event.</summary>
  public class DrawPageEventArgs : EventArgs, IDisposable
  {
    private LlPage _CallbackData;
    private System.Drawing.Graphics _Graphics;

    /// <summary>
    /// Creates one Graphics over hPaintDC per instance. It is shared by all reads of Graphics and
    /// stays usable only until Dispose.
    /// </summary>
    public DrawPageEventArgs(LlPage callbackData)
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

    /// <summary>True before the page is drawn, false after.</summary>
    public bool IsPreDrawing
    {
      // Both flags are integers in the callback data, and any nonzero value reads as true.
      get { return this._CallbackData.bPreDraw != 0; }
    }

    /// <summary>True if the page is drawn for the designer's preview.</summary>
    public bool IsDesignerPreview
    {
      get { return this._CallbackData.bDesignerPreview != 0; }
    }

    /// <summary>Gets the underlying callback data.</summary>
    public LlPage CallbackData
    {
      get { return this._CallbackData; }
    }
  }
}
