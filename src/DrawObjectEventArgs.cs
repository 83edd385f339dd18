using System;

namespace evrilix.ListLabel14
{
  /// <summary>Contains event data for the 'DrawObject' event.</summary>
  public class DrawObjectEventArgs : EventArgs, IDisposable
  {
    private LlObject _CallbackData;
    private System.Drawing.Graphics _Graphics;
    private bool _HideObject;

    /// <summary>
    /// Wraps the callback's paint DC in one Graphics at construction, so every read of Graphics
    /// returns that same instance.
    /// </summary>
    public DrawObjectEventArgs(LlObject callbackData)
    {
      this._CallbackData = callbackData;
      this._Graphics = GDIPlusHelper.GetGraphicsFromhDC(callbackData.hPaintDC);
    }

    /// <summary>
    /// Disposes only the Graphics wrapper, which cannot be used afterwards. The callback data stays
    /// readable.
    /// </summary>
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

    /// <summary>The name of the object.</summary>
    public string ObjectName
    {
      get { return this._CallbackData.pszName; }
    }

    /// <summary>The type of the object (LL_OBJ_...).</summary>
    public int ObjectType
    {
      get { return this._CallbackData.nType; }
    }

    /// <summary>True before the object is drawn, false after.</summary>
    public bool IsPreDrawing
    {
      // The callback flag is an integer, and any nonzero value means before drawing.
      get { return this._CallbackData.bPreDraw != 0; }
    }

    /// <summary>Set to true before the object is drawn to hide it.</summary>
    public bool HideObject
    {
      // Starts false, and this class only stores what a handler sets.
      get { return this._HideObject; }
      set { this._HideObject = value; }
    }

    /// <summary>Gets the underlying callback data.</summary>
    public LlObject CallbackData
    {
      get { return this._CallbackData; }
    }
  }
}
