namespace evrilix.ListLabel14
{
	using System;
	using System.Threading;

	/// <summary>
	/// The state of the designer's print job as the designer reads it.
	/// </summary>
	public enum LlPrintWorkerState
	{
		None = 0,
		Running = 1,
		Finished = 2
	}

	/// <summary>
	/// Runs the print job that the designer asks for (its preview or export) on a thread of its own, with the component's second engine job.
	/// </summary>
	public class ListLabelPrintWorker
	{
		private ListLabel m_Parent;
		private DesignerPrintJobEventArgs m_EventArgs;
		private ManualResetEvent m_Started = new ManualResetEvent(false);
		private Thread m_Thread;
		private volatile LlPrintWorkerState m_State = LlPrintWorkerState.None;

		public ListLabelPrintWorker(ListLabel parent)
		{
			m_Parent = parent;
		}

		/// <summary>
		/// Sets what the designer asked for; called before the thread starts.
		/// </summary>
		public void SetEventArgs(DesignerPrintJobEventArgs e)
		{
			m_EventArgs = e;
			m_State = LlPrintWorkerState.None;
			// Reset here so a reused worker waits for its new thread, not for the signal left by
			// the previous run.
			m_Started.Reset();
		}

		/// <summary>
		/// The thread's work: prints the designer's project to the preview or the export.
		/// </summary>
		public void Print()
		{
			// Recorded on the worker thread before m_Started is set, so FinalizePrinting has a
			// thread to join once WaitForThreadStart returns.
			m_Thread = Thread.CurrentThread;
			m_State = LlPrintWorkerState.Running;
			m_Started.Set();

			try
			{
				// StartPreview goes to the preview control; every other request is exported.
				LlPrintMode mode = m_EventArgs.Function == LlDesignerPrintJob.StartPreview ? LlPrintMode.PreviewControl : LlPrintMode.Export;
				m_Parent.Print(null, m_Parent.AutoProjectType, m_EventArgs.ProjectFileName, false, mode, LlBoxType.None, IntPtr.Zero, string.Empty, false, m_Parent.Core.TempPath);
			}
			catch (LLException)
			{
				// an aborted or failed job ends the designer's preview; the designer shows what was printed
			}
			finally
			{
				// Set in finally, so the state reaches Finished even when the job throws.
				m_State = LlPrintWorkerState.Finished;
			}
		}

		/// <summary>
		/// Waits until the thread has started.
		/// </summary>
		public void WaitForThreadStart()
		{
			m_Started.WaitOne();
		}

		/// <summary>
		/// Aborts the running print job.
		/// </summary>
		public void Abort()
		{
			LlCore core = m_Parent.InternalCore(true);
			// Only a running job is aborted; before Print starts or after it ends this does
			// nothing.
			if (core != null && m_State == LlPrintWorkerState.Running)
				core.LlPrintAbort();
		}

		/// <summary>
		/// Waits until the print job has finished.
		/// </summary>
		public void FinalizePrinting()
		{
			// If Print never ran, m_Thread is null and this returns at once.
			if (m_Thread != null)
				m_Thread.Join();
		}

		/// <summary>
		/// The state of the print job.
		/// </summary>
		public LlPrintWorkerState GetThreadState()
		{
			return m_State;
		}
	}
}
