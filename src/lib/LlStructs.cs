/*
 * Declares the structures and classes whose field layout must match what native code reads and
 * writes. These are rectangles, the callback payloads for user objects, objects, pages, printers,
 * progress and print jobs, plus the Win32 printer-settings and font structures. Sequential layout
 * keeps fields in declaration order, so adding, removing or reordering a field moves every later
 * offset. CharSet.Unicode makes plain string fields marshal as pointers to UTF-16 text. ByValTStr
 * fields instead become fixed buffers inside the structure.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;

namespace evrilix.ListLabel14
{
//-------------------------------------------------------------------------------------------------
// Structures the engine hands to the notification callback (and a few calls). Device contexts and
// window handles are IntPtr so that they survive 64-bit pointers; the engine stand-in in stubs/
// lays its structures out the same way.

[StructLayout(LayoutKind.Sequential)]
public struct RECT
{
	/// <summary>
	/// RECT stores edges, not a size: right and bottom are the far edges. For example,
	/// Rectangle(10, 20, 300, 400) becomes RECT(10, 20, 310, 420).
	/// </summary>
	public int left;
	public int top;
	public int right;
	public int bottom;

	public RECT(int left, int top, int right, int bottom)
	{
		this.left = left;
		this.top = top;
		this.right = right;
		this.bottom = bottom;
	}

	/// <summary>
	/// FromLTRB gets the width back as right - left, so 310 - 10 = 300. The round trip from
	/// Rectangle to RECT and back therefore returns the same rectangle.
	/// </summary>
	public static explicit operator Rectangle(RECT rc)
	{
		return Rectangle.FromLTRB(rc.left, rc.top, rc.right, rc.bottom);
	}

	/// <summary>
	/// PreviewFile.DrawPage uses this conversion to pass a page rectangle to LlStgsysDrawPage.
	/// </summary>
	public static explicit operator RECT(Rectangle rc)
	{
		return new RECT(rc.Left, rc.Top, rc.Right, rc.Bottom);
	}
};

[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
public struct LlDrawUserObj
{
	/// <summary>
	/// Structs start zeroed, so nSize stays 0 unless the code that builds the value sets it. The
	/// class LlColumn, by contrast, fills in its own size.
	/// </summary>
	public int nSize;
	public string pszName;
	public string pszContents;
	public string pszParameters;
	public int lPara;
	public IntPtr lpPtr;
	public IntPtr hPara;
	/// <summary>
	/// An int keeps the 4-byte Win32 BOOL width; any nonzero value means true.
	/// </summary>
	public int bIsotropic;
	public IntPtr hRefDC;
	public IntPtr hPaintDC;
	/// <summary>
	/// RECT is itself a sequential struct, so it is embedded here as 16 inline bytes, not a
	/// pointer.
	/// </summary>
	public RECT rcPaint;
};

[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
public struct LlEditUserObj
{
	public int nSize;
	public string pszName;
	public int lPara;
	public IntPtr lpPtr;
	public IntPtr hPara;
	public int bIsotropic;
	public IntPtr hWnd;
	public string pszParameters;
};

[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
public struct LlObject
{
	public int nSize;
	public string pszName;
	public int nType;		// LL_OBJ_...
	public int bPreDraw;
	public IntPtr hRefDC;
	public IntPtr hPaintDC;
	public RECT rcPaint;
};

[StructLayout(LayoutKind.Sequential)]
public struct LlPage
{
	public int nSize;
	public int bDesignerPreview;
	public int bPreDraw;
	public IntPtr hRefDC;
	public IntPtr hPaintDC;
	public RECT rcPaint;
};

[StructLayout(LayoutKind.Sequential)]
public struct LlProjectStruct
{
	public int nSize;
	public int bDesignerPreview;
	public int bPreDraw;
	public IntPtr hRefDC;
	public IntPtr hPaintDC;
	public RECT rcPaint;
};

[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
public struct LlPrinter
{
	/// <summary>
	/// LlPrinter is a value type, so PrinterEventArgs holds its own copy. Changes made through its
	/// DC and Orientation setters show up only in values read back from that event-args object.
	/// CallbackData also hands out a further copy.
	/// </summary>
	public int nSize;
	public IntPtr hWnd;
	public int nCmd;		// LL_PRN_...
	public IntPtr hDC;
	public int nOrientation;
	public int bPhysPage;
	public string pszBuffer;
	public int nPaperFormat;
	public int xPaperSize;
	public int yPaperSize;
};

[StructLayout(LayoutKind.Sequential)]
public struct LlMeterInfo
{
	public int nSize;
	public IntPtr hWnd;
	public int nJob;		// LL_METERJOB_...
	public int nTotal;
	public int nCurrent;
};

[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
public struct LlPrintJobInfo
{
	public int nSize;
	/// <summary>
	/// The job handle is an int, matching LlCore.Handle, while device contexts and windows use
	/// IntPtr.
	/// </summary>
	public int hLlJob;
	public string pszDevice;
	public int nJobId;
	public int nStatus;
};

[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
public struct LlDesignerPrintJobInfo
{
	public int nSize;
	public int nFunction;		// LlDesignerPrintJob
	public string pszProjectFileName;
	public string pszOriginalProjectFileName;
	public int nPages;
	public IntPtr hEvent;
};

[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
public struct LlExtFct
{
	public int nSize;
	public string pszContents;
	public int bEvaluate;
	public string pszResult;
};

/// <summary>Information about a table column, filled by LlPrintGetColumnInfo.</summary>
[StructLayout(LayoutKind.Sequential)]
public class LlColumn
{
	/// <summary>
	/// As a class, LlColumn is marshaled as a pointer to its fields, so a call can fill it in. The
	/// initializer sets nSize to 16 bytes, four ints.
	/// </summary>
	public int nSize = Marshal.SizeOf(typeof(LlColumn));
	public int nType;
	public int nLeft;
	public int nWidth;
};

/// <summary>The Win32 printer settings structure (DEVMODEW).</summary>
[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
public class DEVMODE
{
	/// <summary>
	/// ByValTStr with SizeConst 32 makes a 32-character UTF-16 buffer inside the structure, 64
	/// bytes. A longer device name does not fit in full.
	/// </summary>
	[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
	public string dmDeviceName;
	public short dmSpecVersion;
	public short dmDriverVersion;
	/// <summary>
	/// Marshal.SizeOf adds up the fields declared here: 64 + 8 + 4 + 26 + 64 + 2 + 20 = 188 bytes.
	/// Adding or removing a field changes the size reported in dmSize.
	/// </summary>
	public short dmSize = (short)Marshal.SizeOf(typeof(DEVMODE));
	public short dmDriverExtra;
	public int dmFields;
	public short dmOrientation;
	public short dmPaperSize;
	public short dmPaperLength;
	public short dmPaperWidth;
	public short dmScale;
	public short dmCopies;
	public short dmDefaultSource;
	public short dmPrintQuality;
	public short dmColor;
	public short dmDuplex;
	public short dmYResolution;
	public short dmTTOption;
	public short dmCollate;
	[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
	public string dmFormName;
	public short dmLogPixels;
	public int dmBitsPerPel;
	public int dmPelsWidth;
	public int dmPelsHeight;
	public int dmDisplayFlags;
	public int dmDisplayFrequency;
};

/// <summary>The Win32 font structure (LOGFONTW) that the designer hands to a designer object (ILLXObject.SetFont).</summary>
[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
internal class LOGFONT
{
	/// <summary>
	/// Five ints, eight bytes and a 32-character name add up to 92 bytes.
	/// </summary>
	public int lfHeight;
	public int lfWidth;
	public int lfEscapement;
	public int lfOrientation;
	public int lfWeight;
	public byte lfItalic;
	public byte lfUnderline;
	public byte lfStrikeOut;
	public byte lfCharSet;
	public byte lfOutPrecision;
	public byte lfClipPrecision;
	public byte lfQuality;
	public byte lfPitchAndFamily;
	[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
	public string lfFaceName;
};

public enum LlHelpType {
	Index = 0,
	Context = 1
};

/// <summary>
/// Preview and export members alternate: even values concern the preview job and odd values the
/// export job. This enum is the type named in LlDesignerPrintJobInfo.nFunction.
/// </summary>
public enum LlDesignerPrintJob {
	StartPreview = 0,
	StartExport = 1,
	AbortPreview = 2,
	AbortExport = 3,
	FinalizePreview = 4,
	FinalizeExport = 5,
	GetPreviewJobState = 6,
	GetExportJobState = 7
};

} // namespace evrilix.ListLabel14
