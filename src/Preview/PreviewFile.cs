namespace evrilix.ListLabel14
{
	using System;
	using System.Drawing;

	/// <summary>
	/// A preview file (the engine's storage of printed pages), read through the engine's storage calls.
	/// </summary>
	public class PreviewFile : IDisposable
	{
		private LlCore m_Core = new LlCore();
		private int m_Handle;

		public PreviewFile(string fileName, bool readOnly)
		{
			m_Handle = m_Core.LlStgsysStorageOpen(fileName, System.IO.Path.GetDirectoryName(System.IO.Path.GetFullPath(fileName)), readOnly, true);
		}

		/// <summary>The number of pages of the current job.</summary>
		public int PageCount
		{
			get { return m_Core.LlStgsysGetPageCount(m_Handle); }
		}

		/// <summary>
		/// Draws a page (index from 0) into the rectangle of a device context.
		/// </summary>
		public void DrawPage(IntPtr hDC, Rectangle rectangle, int pageIndex)
		{
			m_Core.LlStgsysDrawPage(m_Handle, hDC, 0, false, (RECT)rectangle, pageIndex + 1, true);
		}

		/// <summary>
		/// Draws a page (index from 0) into a rectangle of a Graphics.
		/// </summary>
		public void DrawPage(Graphics graphics, Rectangle rectangle, int pageIndex)
		{
			IntPtr hDC = graphics.GetHdc();
			try
			{
				DrawPage(hDC, rectangle, pageIndex);
			}
			finally
			{
				graphics.ReleaseHdc(hDC);
			}
		}

		public void Dispose()
		{
			if (m_Handle > 0)
				m_Core.LlStgsysStorageClose(m_Handle);
			m_Handle = 0;
			m_Core.Dispose();
		}
	}
}
