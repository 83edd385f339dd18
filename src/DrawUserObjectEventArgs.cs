using System;

namespace evrilix.ListLabel14
{
  /// <summary>Contains event data for the 'DrawUserObject' event.</summary>
  public class DrawUserObjectEventArgs : EventArgs, IDisposable
  {
    private LlDrawUserObj _CallbackData;
    private System.Drawing.Graphics _Graphics;

    /// <summary>
    /// One Graphics per instance over hPaintDC, returned by every read of Graphics and unusable
    /// after Dispose.
    /// </summary>
    public DrawUserObjectEventArgs(LlDrawUserObj callbackData)
    {
      this._CallbackData = callbackData;
      this._Graphics = GDIPlusHelper.GetGraphicsFromhDC(callbackData.hPaintDC);
    }

    public void Dispose()
    {
      this._Graphics.Dispose();
    }

    /// <summary>Contains the name of this UserObject element.</summary>
    public string Name
    {
      // Name, Parameters and Contents are read straight from the callback data and are read-only
      // here, unlike the edit event where Parameters can be set.
      get { return this._CallbackData.pszName; }
    }

    /// <summary>Contains the parameter string of this UserObject element.</summary>
    public string Parameters
    {
      get { return this._CallbackData.pszParameters; }
    }

    /// <summary>Contains the contents string of this UserObject element.</summary>
    public string Contents
    {
      get { return this._CallbackData.pszContents; }
    }

    /// <summary>Contains a reference to the System.Drawing.Graphics object that represents the drawing surface for the UserObject element.</summary>
    public System.Drawing.Graphics Graphics
    {
      get { return this._Graphics; }
    }

    /// <summary>Contains the bounds of the clipping region around the UserObject element to be painted.</summary>
    public System.Drawing.Rectangle ClipRectangle
    {
      get { return (System.Drawing.Rectangle)this._CallbackData.rcPaint; }
    }

    /// <summary>Gets the underlying data that describes this user object event.</summary>
    public LlDrawUserObj CallbackData
    {
      get { return this._CallbackData; }
    }
  }
}
