namespace evrilix.ListLabel14
{
	using System;
	using System.Drawing;
	using System.Windows.Forms;

	/// <summary>
	/// A control that shows the pages of a preview file; attached to a ListLabel component, the file of its last print to the preview control.
	/// </summary>
	public class ListLabelPreviewControl : Control
	{
		private string m_FileName = string.Empty;
		private PreviewFile m_PreviewFile;
		private int m_CurrentPage;
		private ListLabel m_ListLabel;

		public ListLabelPreviewControl()
		{
			SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
			BackColor = SystemColors.AppWorkspace;
		}

		/// <summary>The preview file shown; empty for none.</summary>
		public string FileName
		{
			get { return m_FileName; }
			set
			{
				if (m_PreviewFile != null)
					m_PreviewFile.Dispose();
				m_PreviewFile = null;
				m_FileName = value == null ? string.Empty : value;
				m_CurrentPage = 0;
				if (m_FileName.Length != 0)
					m_PreviewFile = new PreviewFile(m_FileName, true);
				Invalidate();
			}
		}

		/// <summary>The number of pages of the file shown.</summary>
		public int PageCount
		{
			get { return m_PreviewFile == null ? 0 : m_PreviewFile.PageCount; }
		}

		/// <summary>The page shown (from 0).</summary>
		public int CurrentPage
		{
			get { return m_CurrentPage; }
			set
			{
				m_CurrentPage = Math.Max(0, Math.Min(value, PageCount - 1));
				Invalidate();
			}
		}

		/// <summary>
		/// Associates the control with a component so that the engine fills it while printing.
		/// </summary>
		public void Attach(ListLabel ll)
		{
			m_ListLabel = ll;
			ll.Core.LlAssociatePreviewControl(Handle, 1);
		}

		/// <summary>
		/// Ends the association with the component; a component already disposed has ended it with its job.
		/// </summary>
		public void Detach()
		{
			if (m_ListLabel != null && m_ListLabel.Core.Handle != -1)
				m_ListLabel.Core.LlAssociatePreviewControl(IntPtr.Zero, 1);
			m_ListLabel = null;
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			if (PageCount == 0)
				return;

			Rectangle page = ClientRectangle;
			page.Inflate(-8, -8);
			e.Graphics.FillRectangle(Brushes.White, page);
			e.Graphics.DrawRectangle(Pens.Black, page);
			m_PreviewFile.DrawPage(e.Graphics, page, m_CurrentPage);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				Detach();
				FileName = string.Empty;
			}
			base.Dispose(disposing);
		}
	}
}
