/*
 * Defines the numeric codes, bit flags, plain structs and event delegate signatures that a
 * reporting layer uses to describe file access, object anchoring and sizing, table fields and
 * lines, viewer buttons, zoom, units and object options. No methods appear. Values are fixed
 * integers rather than defaults, so each member carries a specific code. Several flag enums put
 * their values in separate bit ranges, so values taken from different enums can be OR-ed into one
 * integer without overlapping.
 */
using evrilix.ListLabel14.Dom;
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Runtime.InteropServices;
using System.Windows.Forms;
namespace evrilix.ListLabel14.Dom
{
//-------------------------------------------------------------------------------------------------

internal enum ListLabelDomEnumCrosstabCellType
{
	/// <summary>
	/// Unknown is 0, so an unset or default cell type reads as Unknown.
	/// </summary>
	Unknown		= 0,
	GroupLabel	= 1,
	SumLabel	= 2,
}

//-------------------------------------------------------------------------------------------------

[Flags]
public enum LlDomAccessMode
{
	/// <summary>
	/// ReadOnly is 0, so a test such as (mode &amp; ReadOnly) is always zero; read-only is shown by
	/// the ReadWrite bit (bit 30) being clear.
	/// </summary>
	ReadWrite	= 0x40000000,
	ReadOnly	= 0,				// also FLAs_READONLY
}

//-------------------------------------------------------------------------------------------------

[Flags]
public enum LlDomFileMode
{
	Open		= 0,
	/// <summary>
	/// The file modes use bits 28 and 29, and OpenOrCreate (0x30000000) is Create | CreateNew.
	/// HasFlag(Create) is therefore true for OpenOrCreate too. Because access uses bit 30, Create |
	/// ReadWrite gives 0x50000000 with no overlap.
	/// </summary>
	Create		= 0x10000000,
	CreateNew	= 0x20000000,
	OpenOrCreate= 0x30000000,
}

//-------------------------------------------------------------------------------------------------

[Flags]
public enum LlDomHorizontalLinkType
{
	None				= 0,
	/// <summary>
	/// The link kinds use the two low bits, and AtEnd (3) equals RelativeToStart | RelativeToEnd,
	/// so compare the masked value (value &amp; 3) rather than single bits.
	/// </summary>
	RelativeToStart		= 1,
	RelativeToEnd		= 2,
	AtEnd				= 3,
	/// <summary>
	/// The same 0x4000 bit appears in the vertical link enum, so this bit alone does not tell which
	/// axis it belongs to.
	/// </summary>
	AtEndKeepSize		= 0x4000,
}

//-------------------------------------------------------------------------------------------------

[Flags]
public enum LlDomHorizontalSizeAdaptionType
{
	None		= 0,
	/// <summary>
	/// The horizontal adaption bits are 8 and 9, while the vertical ones are 12 and 13. Both can be
	/// set in one value, for example 0x100 | 0x1000 = 0x1100.
	/// </summary>
	Proportional= 0x00000100,
	Inverse		= 0x00000200,
}

//-------------------------------------------------------------------------------------------------

[Flags]
public enum LlDomSettings
{
	/// <summary>
	/// 1 &lt;&lt; 26 is 0x04000000 and 1 &lt;&lt; 27 is 0x08000000. Both lie just below the
	/// file-mode bits, which start at 0x10000000.
	/// </summary>
	NoPrinterInitialization		= 1 << 26, // DomStartPageA/W: Does not initialize a printer for the new page, which speeds up the report engine.
	IgnoreErrors				= 1 << 27, // Ignore soft errors like a missing printer.
}

//-------------------------------------------------------------------------------------------------

[Flags]
public enum LlDomVerticalLinkType
{
	None					= 0,
	/// <summary>
	/// The vertical links are the horizontal codes shifted left by four: 16, 32 and 48 (bits 4 and
	/// 5). AtEnd is 48, which is 16 | 32.
	/// </summary>
	RelativeToStart			= 16,
	RelativeToEnd			= 32,
	AtEnd					= 48,
	AtEndKeepSize			= 0x4000,
}

//-------------------------------------------------------------------------------------------------

[Flags]
public enum LlDomVerticalSizeAdaptionType
{
	None				= 0,
	Proportional		= 0x00001000,
	Inverse				= 0x00002000,
}


} // namespace evrilix.ListLabel14.Dom

namespace evrilix.ListLabel14
{
//-------------------------------------------------------------------------------------------------
// Enum for LlTableFields

public enum LlTableFieldType
{
	/// <summary>
	/// The codes 0 to 5 match LlTableLineType member for member, so a field's nType and a line's
	/// nType can be compared as integers.
	/// </summary>
	Header = 0,
	Body = 1,
	Footer = 2,
	Fill = 3,
	GroupHeader = 4,
	GroupFooter = 5
};

//-------------------------------------------------------------------------------------------------
// Enum for LlTableLines

public enum LlTableLineType
{
	Header = 0,
	Body = 1,
	Footer = 2,
	Fill = 3,
	GroupHeader = 4,
	GroupFooter = 5
};

//-------------------------------------------------------------------------------------------------

public struct LlTableField
{
	public int nSize;
	public int nType; // from LlTableFieldType
	public IntPtr hRefDC; // not used, is 0
	public IntPtr hPaintDC; // not used, is 0
	public RECT rcPaint; // not used, is {0, 0, 0, 0}
	public int nLineDef; // see LlDefLayout, parameter nDefinition
	/// <summary>
	/// Counting starts at 0, so the first line of a page has nIndex 0.
	/// </summary>
	public int nIndex; // is the "page-line", corresponds to the Y-index in the LL designer (Start with 0).
	public RECT rcSpacing;
};

//-------------------------------------------------------------------------------------------------

public struct LlTableLine
{

   public int nSize;
   public int nType; // from LlTableLineType
   public IntPtr hRefDC; // not used, is 0
   public IntPtr hPaintDC; // not used, is 0
   public RECT rcPaint; // not used, is {0, 0, 0, 0}
   public int nPageLine;
   public int nLine;
   public int nLineDef; // see LlDefLayout, parameter nDefinition
   /// <summary>
   /// Each table line carries its own bZebra value.
   /// </summary>
   public bool bZebra;
   public RECT rcSpacing;
};

//-------------------------------------------------------------------------------------------------
// Toolbar structure for use wiht LlPrintSetToolbar/LlPrintGetToolbar

public struct LlToolbar
{
	public int nSize; // size of structure (sizeof(struct), call LlGetVersion before!)
	public int hWnd; // window handle
	public int nType; // type of toolbar, 0 = Standard, 1 = LL-specific
	public int hMenu;
	public int nParam; // id of button (standard toolbar) or window for modified button
};

//-------------------------------------------------------------------------------------------------
// Casting Version Info

public enum LlVersion {
	/// <summary>
	/// Numbering starts at 1, so default(LlVersion), which is 0, is not a named member.
	/// </summary>
	Major = 1,
	Minor = 2,
	SerialNumber_LO = 3,
	SerialNumber_HI = 4,
	OEM_Number = 5
};

//-------------------------------------------------------------------------------------------------
// Casting the measure units

public enum LlUnits {
	Millimeter_1_1000 = 6,

	Millimeter_1_100 = 5,

	/// <summary>
	/// Millimeter_1_10 is 0 and so is the default unit. The other codes are not in order of
	/// precision; for example, Millimeter_1_1000 is 6 and Millimeter_1_100 is 5.
	/// </summary>
	Millimeter_1_10 = 0,

	Inch_1_100 = 1,

	Inch_1_1000 = 2,

	SysDefault = 3,

	SysDefaultLoRes = 4,

	SysDefaultHiRes = 7
};

//-------------------------------------------------------------------------------------------------
//	Event Handling delegates
public delegate void ModifyMenuHandler(object sender, ModifyMenuEventArgs e);
/// <summary>
/// Every handler takes (sender, args). The args types are specific to each event, except
/// ProjectLoadedHandler, which receives plain EventArgs.
/// </summary>
public delegate void PrintJobInfoHandler(object sender, PrintJobInfoEventArgs e);
public delegate void SelectMenuHandler(object sender, SelectMenuEventArgs e);
public delegate void ShowHelpHandler(object sender, ShowHelpEventArgs e);
public delegate void ParameterAutoCompleteHandler(object sender, ParameterAutoCompleteEventArgs e);
public delegate void ViewerButtonClickedHandler(object sender, ViewerButtonClickedEventArgs e);
public delegate void ViewerButtonStateHandler(object sender, ViewerButtonStateEventArgs e);
public delegate void SaveFilenameHandler(object sender, SaveFilenameEventArgs e);
public delegate void NotifyProgressHandler(object sender, NotifyProgressEventArgs e);
public delegate void ProjectLoadedHandler(object sender, EventArgs e);
public delegate void VariableHelpTextHandler(object sender, VariableHelpTextEventArgs e);

//-------------------------------------------------------------------------------------------------
//	Casting View Actions

public enum LlViewerAction {
	/// <summary>
	/// The action ids fall between 100 and 126 and have gaps. Exit is 114, which sits between
	/// PrintPagerange (113) and SendTo (115).
	/// </summary>
	FirstPage = 102,
	LastPage = 103,
	PreviousPage = 104,
	NextPage = 105,
	ZoomTimes2 = 100,
	ZoomRevert = 101,
	ZoomFit = 108,
	PrintPage = 112,
	PrintPagerange = 113,
	SendTo = 115,
	SaveAs = 116,
	Fax = 117,
	Exit = 114,
	PageCombo = 124,
	ZoomCombo = 125,
	SlideshowMode = 126
};

//-------------------------------------------------------------------------------------------------
//	Casting button state properties

public enum LlViewerButtonState : int {
	/// <summary>
	/// Hidden is -1, so 0, which is default(LlViewerButtonState), matches no named state.
	/// </summary>
	Hidden		= (-1),	// not LL_BTN_VISIBLE
	Enabled		= 1,	// LL_BTN_VISIBLE
	Disabled	= 2		// LL_BTB_INACTIVE
};

//-------------------------------------------------------------------------------------------------
//	Casting tile-mode

public enum LlZoomMode {
	/// <summary>
	/// Factor is implicitly 0 and Percentage is 1.
	/// </summary>
	Factor,
	Percentage
};

//-------------------------------------------------------------------------------------------------
//	Predefined zoom levels

public enum LlZoomPredefined {
	/// <summary>
	/// PageWidth is negative (-100), while CompletePage is positive (100).
	/// </summary>
	PageWidth = -100,
	CompletePage = 100
};

//-------------------------------------------------------------------------------------------------
//	Mail Sender configuration flags

public enum LsMailConfigurationFlags {
	/// <summary>
	/// Each value is a distinct bit, so the values can be OR-ed together; Global | User gives 3.
	/// Without [Flags], such a combination formats as its number.
	/// </summary>
	Global = 0x0001,
	User = 0x0002,
	Provider = 0x0004
};

//-------------------------------------------------------------------------------------------------
//	Default UI style

public enum LlUIStyle {
	Standard,
	OfficeXP,
	Office2003
};

//-------------------------------------------------------------------------------------------------
// Platform invoke compatibility types

public enum LlTableColoring {
	ListLabel = 0,
	Program = 1,
	DontCare = 2
}

/// <summary>
/// With Pack = 1 the struct holds two 4-byte ints in sequence, 8 bytes in total, x then y.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct PointInt
{
	public int x;
	public int y;
};

internal enum LlxObjectOptions
{
	/// <summary>
	/// The members after Language count up from 1, so Debug is 2 and ChangesDC is 14. The numbering
	/// then jumps to 25 and 26.
	/// </summary>
	Language = 1,
	Debug,
	CatchWidth,
	UsableInCell,
	UsableAsObject,
	Placement,
	HLibrary,
	DeviceResolutionX,
	DeviceResulutionY,
	IsChartingObject,
	HelpID,
	AutoSortAXIS,
	PrinterDC,
	ChangesDC,

	WantsExportFormat = 25,
	UsableInStaticCell = 26
};

//-------------------------------------------------------------------------------------------------

} // namespace evrilix.ListLabel14
