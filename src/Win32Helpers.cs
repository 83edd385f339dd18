namespace evrilix.ListLabel14
{
	using System;
	using System.Drawing;
	using System.Windows.Forms;

	/// <summary>
	/// A window of the engine's designer, handed to event handlers as owner for their own windows.
	/// </summary>
	public class DesignerWindow : IWin32Window
	{
		private IntPtr m_Handle;

		/// <summary>
		/// Takes the window that is active at construction time; the handle is never refreshed, and
		/// ViewerWindow inherits this constructor.
		/// </summary>
		public DesignerWindow() : this(LlCore._GetActiveWindow())
		{
		}

		public DesignerWindow(IntPtr handle)
		{
			m_Handle = handle;
		}

		public IntPtr Handle
		{
			get { return m_Handle; }
		}
	}

	/// <summary>
	/// The window of the engine's preview.
	/// </summary>
	public class ViewerWindow : DesignerWindow
	{
	}

	/// <summary>
	/// Creates Graphics objects for the device contexts the engine hands out.
	/// </summary>
	internal sealed class GDIPlusHelper
	{
		private GDIPlusHelper() { }

		internal static Graphics GetGraphicsFromhDC(IntPtr hDC)
		{
			// The caller owns the returned Graphics and must dispose it before the device context
			// is released.
			return Graphics.FromHdc(hDC);
		}

		internal static Graphics GetGraphicsFromhDC(IntPtr hDC, IntPtr refhDC, Rectangle clipRectangle)
		{
			Graphics graphics = Graphics.FromHdc(hDC);
			graphics.SetClip(clipRectangle);
			return graphics;
		}
	}

	/// <summary>
	/// Anchor type for the toolbox bitmap resource of the component.
	/// </summary>
	internal sealed class resfinder
	{
		private resfinder() { }
	}
}
