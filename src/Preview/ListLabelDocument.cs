namespace evrilix.ListLabel14
{
	using System;
	using System.Drawing.Printing;

	/// <summary>
	/// A PrintDocument whose pages are those of a preview file, e.g. for a PrintPreviewControl.
	/// </summary>
	public class ListLabelDocument : PrintDocument
	{
		private PreviewFile m_PreviewFile;
		private int m_Page;

		public ListLabelDocument()
		{
		}

		public ListLabelDocument(PreviewFile previewFile)
		{
			m_PreviewFile = previewFile;
		}

		/// <summary>The preview file whose pages are printed.</summary>
		public PreviewFile PreviewFile
		{
			get { return m_PreviewFile; }
			set
			{
				if (m_PreviewFile != null && m_PreviewFile != value)
					m_PreviewFile.Dispose();
				m_PreviewFile = value;
			}
		}

		protected override void OnBeginPrint(PrintEventArgs e)
		{
			m_Page = 0;
			base.OnBeginPrint(e);
		}

		protected override void OnPrintPage(PrintPageEventArgs e)
		{
			base.OnPrintPage(e);
			if (m_PreviewFile == null || m_PreviewFile.PageCount == 0)
				return;

			m_PreviewFile.DrawPage(e.Graphics, e.MarginBounds, m_Page);
			m_Page++;
			e.HasMorePages = m_Page < m_PreviewFile.PageCount;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
				PreviewFile = null;
			base.Dispose(disposing);
		}
	}
}
