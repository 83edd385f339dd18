/*
 * Declares the COM interfaces through which the engine and the component's designer extensions
 * call each other. The ComVisible interfaces are implemented in managed code and called by the
 * engine, while the ComImport ones describe engine objects that managed code calls. Each interface
 * is IUnknown-based, so its method order is its vtable layout and must match the engine's exactly.
 * The Guid attributes read their values from LlxInterfaceIds.
 */
namespace evrilix.ListLabel14
{
	using System;
	using System.Runtime.InteropServices;

	/// <summary>
	/// The interface identifiers of the engine's extension interfaces (chosen by this component; the engine stand-in in stubs/ uses the same).
	/// </summary>
	internal sealed class LlxInterfaceIds
	{
		/// <summary>
		/// The private constructor keeps this constant holder from being created.
		/// </summary>
		private LlxInterfaceIds() { }

		/// <summary>
		/// Each string becomes an interface's identity through its Guid attribute; changing one
		/// means the engine no longer finds that interface.
		/// </summary>
		public const string DesignerFunctionEnumeration = "6C1B4E20-5A3F-4D8E-9B61-0E14A7C30D01";
		public const string DesignerObjectEnumeration = "6C1B4E20-5A3F-4D8E-9B61-0E14A7C30D02";
		public const string LLXObject = "6C1B4E20-5A3F-4D8E-9B61-0E14A7C30D03";
		public const string LlXObjectNtfySink = "6C1B4E20-5A3F-4D8E-9B61-0E14A7C30D04";
		public const string LlStream = "6C1B4E20-5A3F-4D8E-9B61-0E14A7C30D05";
	}

	/// <summary>
	/// The COM result codes the designer objects return.
	/// </summary>
	internal enum HRESULT : int
	{
		S_OK = 0,
		/// <summary>
		/// The unchecked cast is needed because 0x80004001 is above int.MaxValue; it keeps the bit
		/// pattern and yields a negative int, as failure codes are.
		/// </summary>
		E_NOTIMPL = unchecked((int)0x80004001)
	}

	/// <summary>
	/// Enumerates the designer functions of a component for the engine.
	/// </summary>
	[ComVisible(true), Guid(LlxInterfaceIds.DesignerFunctionEnumeration), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IDesignerFunctionEnumeration
	{
		/// <summary>
		/// Without PreserveSig, an exception thrown by the managed implementation reaches the
		/// engine as a failure HRESULT instead of crossing into native code.
		/// </summary>
		void Next(int size, [MarshalAs(UnmanagedType.IUnknown)] out object functions, out int count);
		void Skip(int value);
		void Reset();
		IDesignerFunctionEnumeration Clone();
	}

	/// <summary>
	/// Enumerates the designer objects of a component for the engine.
	/// </summary>
	[ComVisible(true), Guid(LlxInterfaceIds.DesignerObjectEnumeration), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IDesignerObjectEnumeration
	{
		void Next(int size, [MarshalAs(UnmanagedType.IUnknown)] out object functions, out int count);
		void Skip(int value);
		void Reset();
		IDesignerObjectEnumeration Clone();
	}

	/// <summary>
	/// An object of the designer, called by the engine.
	/// </summary>
	[ComVisible(true), Guid(LlxInterfaceIds.LLXObject), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface ILLXObject
	{
		/// <summary>
		/// With PreserveSig, each int return is the HRESULT itself, so an implementation reports
		/// success or failure through the value it returns.
		/// </summary>
		[PreserveSig]
		int SetLLJob(int hLLJob, int pLLBase);
		[PreserveSig]
		int GetName([MarshalAs(UnmanagedType.BStr)] out string pbsName);
		[PreserveSig]
		int GetDescr([MarshalAs(UnmanagedType.BStr)] out string pbsDescr);
		[PreserveSig]
		int GetIcon(out IntPtr phIcon);
		/// <summary>
		/// UnmanagedType.Bool marshals the flag as a four-byte Win32 BOOL, not a single byte.
		/// </summary>
		[PreserveSig]
		int IsProjectSupported(int nProjType, [MarshalAs(UnmanagedType.Bool)] out bool pbSupported);
		[PreserveSig]
		int SetOption(int nOption, int nValue);
		[PreserveSig]
		int GetOption(int nOption, out int pnValue);
		[PreserveSig]
		int SetOptionString([MarshalAs(UnmanagedType.BStr)] string sOption, [MarshalAs(UnmanagedType.BStr)] string sText);
		[PreserveSig]
		int GetOptionString([MarshalAs(UnmanagedType.BStr)] string sOption, [MarshalAs(UnmanagedType.BStr)] out string psText);
		[PreserveSig]
		int SetParameters([MarshalAs(UnmanagedType.IUnknown)] System.Object pUnk);
		[PreserveSig]
		int GetParameters([MarshalAs(UnmanagedType.IUnknown)] System.Object pUnk);
		[PreserveSig]
		int Clone([MarshalAs(UnmanagedType.IUnknown)] out object ppNewObj);
		[PreserveSig]
		int FirstCreation(IntPtr hWndParent);
		[PreserveSig]
		int GetMinDimensionsSCM([MarshalAs(UnmanagedType.Bool)] bool bForNew, ref int ptMinSize);
		/// <summary>
		/// The rectangle is passed by ref, so the engine hands over a pointer to its RECT rather
		/// than a copy.
		/// </summary>
		[PreserveSig]
		int Show(IntPtr hDC, ref RECT prcPaint, IntPtr hExportProfJob, IntPtr hExportProfList, int nExportVerbosity, int nDestination, [MarshalAs(UnmanagedType.Bool)] bool bSelected);
		[PreserveSig]
		int GetTrueRect(ref RECT prc);
		[PreserveSig]
		int GetErrorcode();
		[PreserveSig]
		int AllowPageBreak();
		[PreserveSig]
		int ResetPrintState();
		[PreserveSig]
		int ForceResetPrintState();
		[PreserveSig]
		int PrintWaiting();
		[PreserveSig]
		int PrintUnfinished();
		[PreserveSig]
		int PrintFinished();
		[PreserveSig]
		int PrintPastFinished();
		[PreserveSig]
		int SetNtfySink([MarshalAs(UnmanagedType.IUnknown)] object pNtfySink);
		/// <summary>
		/// PointInt is passed by value, so the mouse position arrives as a copy.
		/// </summary>
		[PreserveSig]
		int Edit(IntPtr hWnd, PointInt ptMouse);
		[PreserveSig]
		int ClearEditPartInfo();
		[PreserveSig]
		int CanEditPart(PointInt ptMouse, IntPtr phMenu);
		[PreserveSig]
		int EditPart(IntPtr hWnd, PointInt ptMouse, int nMenuID);
		[PreserveSig]
		int CancelEditPart();
		[PreserveSig]
		int OnDragDrop([MarshalAs(UnmanagedType.IUnknown)]Object pDataObj, int grfKeyState, int p, int pdwEffect, [MarshalAs(UnmanagedType.Bool)] bool bQuery);
		[PreserveSig]
		int IsSetFontSupported([MarshalAs(UnmanagedType.Bool)] out bool pbSupported);
		[PreserveSig]
		int SetFont(IntPtr pLF, int nSize, IntPtr rgbColor);
		[PreserveSig]
		int OnObject(IntPtr hDC, PointInt ptMouse);
		[PreserveSig]
		int InObject(IntPtr hDC, PointInt ptMouse);
		[PreserveSig]
		int CalcDistanceToFrame(IntPtr hDC, PointInt ptMouse, ref int pnDistance);
		[PreserveSig]
		int OnMouseMove(IntPtr hDC, PointInt ptMouse, ref IntPtr phCrs);
		[PreserveSig]
		int OnMouseLButton(IntPtr hDC, PointInt ptMouse, IntPtr hWnd);
		[PreserveSig]
		int OnDeclareChartRow();
		[PreserveSig]
		int CanCreateObjectFromType(int nLLType, [MarshalAs(UnmanagedType.BStr)] string sVarName, ref RECT prcCreate);
	}

	/// <summary>
	/// The engine's notification sink of a designer object.
	/// </summary>
	[ComImport, Guid(LlxInterfaceIds.LlXObjectNtfySink), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface ILlXObjectNtfySink
	{
		/// <summary>
		/// As a ComImport interface without PreserveSig, a failure HRESULT returned by the engine
		/// surfaces in managed code as an exception.
		/// </summary>
		void UpdateView(int nFlags, [MarshalAs(UnmanagedType.Bool)] bool bImmediately);
	}

	/// <summary>
	/// A stream of the engine that holds the parameters of a designer object.
	/// </summary>
	[ComImport, Guid(LlxInterfaceIds.LlStream), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface ILlStream
	{
		/// <summary>
		/// pv is a raw buffer of at least cb bytes owned by the caller; pcbRead and pcbWritten
		/// report how many bytes were actually moved, which can be fewer than cb.
		/// </summary>
		void Read(IntPtr pv, int cb, out int pcbRead);
		void Write(IntPtr pv, int cb, out int pcbWritten);
		/// <summary>
		/// Offsets are 64-bit, and the resulting position comes back through plibNewPosition.
		/// </summary>
		void Seek(long dlibMove, int dwOrigin, out long plibNewPosition);
	}
}
