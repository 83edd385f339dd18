using System;

namespace evrilix.ListLabel14
{
  /// <summary>Contains event data for the 'DrawProject' event.</summary>
  public class DrawProjectEventArgs : EventArgs, IDisposable
  {
    private LlProjectStruct _CallbackData;
    private System.Drawing.Graphics _Graphics;

    /// <summary>
    /// One Graphics per instance over the callback's paint DC, shared by all reads of Graphics and
    /// disposed by Dispose.
    /// </summary>
    public DrawProjectEventArgs(LlProjectStruct callbackData)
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

    /// <summary>True before the project is drawn, false after.</summary>
    public bool IsPreDrawing
    {
      // Integer flags from the callback; nonzero means true, both here and in IsDesignerPreview.
      get { return this._CallbackData.bPreDraw != 0; }
    }

    /// <summary>True if the project is drawn for the designer's preview.</summary>
    public bool IsDesignerPreview
    {
      get { return this._CallbackData.bDesignerPreview != 0; }
    }

    /// <summary>Gets the underlying callback data.</summary>
    public LlProjectStruct CallbackData
    {
      get { return this._CallbackData; }
    }
  }
}
