/*
 * Defines the enumerations that the component hands to engine calls as option numbers, modes,
 * field types and flags. Every value is written out explicitly, so a member's number, not its
 * position, is what a call passes on. Members that use LlConst take that constant's value. Enums
 * marked Flags are meant to be combined with bitwise OR; the others each name one choice.
 */
using System;

namespace evrilix.ListLabel14
{
//-------------------------------------------------------------------------------------------------
// Enums and constants of the List & Label API. Values are those of LlConst (cmbtll14.cs) where it
// has them; the others are this component's own and are mirrored by the engine stand-in.

public enum LlLanguage {
	/// <summary>
	/// Default (-1) lies outside the numbered range 0 to 41. Test code casts a member to int for
	/// LlCore.LlJobOpen, so these numbers go straight to the job's language.
	/// </summary>
	Default = -1, German = 0, English = 1, Arabic = 2, Afrikaans = 3, Albanian = 4, Basque = 5, Bulgarian = 6,
	Byelorussian = 7, Catalan = 8, Chinese = 9, Croatian = 10, Czech = 11, Danish = 12, Dutch = 13, Estonian = 14,
	Faeroese = 15, Farsi = 16, Finnish = 17, French = 18, Greek = 19, Hebrew = 20, Hungarian = 21, Icelandic = 22,
	Indonesian = 23, Italian = 24, Japanese = 25, Korean = 26, Latvian = 27, Lithuanian = 28, Norwegian = 29,
	Polish = 30, Portuguese = 31, Romanian = 32, Russian = 33, Slovak = 34, Slovenian = 35, Serbian = 36,
	Spanish = 37, Swedish = 38, Thai = 39, Turkish = 40, Ukrainian = 41
};

/// <summary>
/// Both flags are usually set together: a ListLabel built with a log path reports Enabled |
/// LogToFile. Because of [Flags], ToString of that value gives "Enabled, LogToFile", which is the
/// text the configuration test compares against.
/// </summary>
[Flags]
public enum LlDebug {
	Disabled = 0,
	Enabled = LlConst.LL_DEBUG_CMBTLL,
	LogToFile = LlConst.LL_DEBUG_CMBTLL_LOGTOFILE
};

/// <summary>
/// These are option indexes for LlGetOption and LlSetOption. The gaps between numbers are
/// intentional, so a new member needs its own explicit value. Appending one would not give the next
/// free number.
/// </summary>
public enum LlOption {
	NewExpressions = 0,
	TableColoring = 2,
	Units = 4,
	TabStops = 5,
	CallbackMask = 6,
	HelpAvailable = 8,
	SortVariables = 9,
	SupportPagebreak = 10,
	UseHostprinter = 13,
	TabRepresentationCode = 15,
	AddVarsToFields = 19,
	MultipleTableLines = 20,
	ConvertCRLF = 21,
	Preview_Zoom_Percent = 25,
	Preview_RectLeft = 26,
	Preview_RectTop = 27,
	Preview_RectWidth = 28,
	Preview_RectHeight = 29,
	StorageSystem = 30,
	CompressStorage = 31,
	NoParameterCheck = 32,
	NoNoTableCheck = 33,
	SpaceOptimization = 40,
	AutoMultiPage = 42,
	UseBarcodeSizes = 43,
	MaxRtfVersion = 44,
	VarsCaseSensitive = 46,
	DelayTableHeader = 47,
	OpenFileDialog_Explorer = 48,
	EmfResolution = 49,
	SetCreationInfo = 50,
	XlatVarnames = 51,
	LLXInterface = 53,
	PhantomspaceRepresentationCode = 54,
	LockNextCharRepresentationCode = 55,
	ExpressionSeparatorRepresentationCode = 56,
	TextquoteRepresentationCode = 66,
	InterCharSpacing = 78,
	IncludeFontDescent = 79,
	UseChartFields = 81,
	UIStyle = 99,
	NoPrintJobSupervision = 106,
	IncrementalPreview = 135,
	DesignerPreviewParameter = 141,
	DesignerExportParameter = 143,
	DesignerPrintSingleThreaded = 144
};

/// <summary>
/// These indexes go through the string-option calls, not the integer ones. That is why
/// ProjectPassword can be 33 even though LlOption.NoNoTableCheck is also 33: the call made decides
/// which option is meant.
/// </summary>
public enum LlOptionString {
	ProjectPassword = 33,
	LogFilePath = 43,
	LicensingInfo = 44
};

public enum LlPrintOption {
	Copies = 0,
	StartPage = 1,
	Copies_Supported = 3,
	LastPage = 6,
	Dialog_Destination = 13,
	Dialog_OnlyPrinterCopies = 14,
	PageIndex = 16		// the page being printed; not in LlConst
};

public enum LlPrintOptionString {
	Export = 2
};

/// <summary>
/// Card (3) has the same bits as Label | List. So HasFlag(LlProject.Label) is also true for a Card
/// project. Compare the low type bits with == instead, and treat NoNameInTitle and FileAlsoNew as
/// extra bits OR-ed onto one type.
/// </summary>
[Flags]
public enum LlProject {
	Label = 1,
	List = 2,
	Card = 3,
	NoNameInTitle = 0x00000800,
	FileAlsoNew = 0x00008000
};

public enum LlPrintMode {
	Normal = 0x0100,
	Preview = 0x0200,
	File = 0x0400,
	Export = 0x0800,
	PreviewControl = 0x0201		// a preview (LL_PRINT_MODEMASK gives 0x0200) shown by the preview control
};

public enum LlBoxType {
	None = -1,
	Normalwait = 2,
	StandardAbort = 7
};

/// <summary>
/// The high bit picks the kind of field, and the low bits pick a subtype within it. For example,
/// every Drawing_* value keeps 0x20000000, and Date_Delphi is Date plus 2. Values that no member
/// names are also legal. The tests cast a barcode type combination to LlFieldType and compare it
/// with what the engine reports.
/// </summary>
public enum LlFieldType {
	Unknown = 0,
	Text = 0x10000000,
	Numeric = 0x08000000,
	Date = 0x04000000,
	Date_Delphi = 0x04000002,
	Boolean = 0x02000000,
	Drawing = 0x20000000,
	Drawing_hMeta = 0x20000001,
	Drawing_UserObject = 0x20000002,
	Drawing_UserObject_Dialog = 0x20000003,
	Drawing_hBitmap = 0x20000004,
	Drawing_hIcon = 0x20000005,
	Drawing_hEMeta = 0x20000006
};

public enum LlDialog3DText {
	Texts_2D = 0
};

public enum LlDialogBitmapButton {
	Without_Bitmaps = LlConst.LL_DLGBOXMODE_NOBITMAPS
};

public enum LlDialogFrame {
	Standard = 0
};

public enum LlDialogMode {
	Office2K = 0x0100,
	Office2003 = 0x0200
};

public enum LlNewExpressions {
	Formula = 1
};

public enum LlStorageSystem {
	SingleFile = LlConst.LL_STG_STORAGE
};

public enum LlTabStop {
	Delete = 0,
	Expand = 1
};

public enum LlAutoMasterMode {
	None = 0,
	AsFields = 1,
	AsVariables = 2
};

public enum LlDeclareChartRow {
	ForObjects = 1,
	ForTableFields = 2
};

public enum LlGetChartObjectCount {
	ChartObjects = 1,
	ChartObjectsBeforeTable = 2,
	ChartColumns = 3
};

public enum LlExtensionType {
	Export = 1,
	Barcode = 2,
	Object = 3,
	Wizard = 4
};

public enum LlExprType {
	Double = 1,
	Date = 2,
	String = 3,
	Bool = 4,
	Drawing = 5,
	Barcode = 6
};

public enum LlPrinterIndex {
	AllPages = -1,
	FirstPage = 0,
	OtherPages = 1
};

public enum LlPrinterConfiguration {
	Save = 1,
	Restore = 2
};

[Flags]
public enum LlCtlOption {
	AddToSysMenu = 4,
	AlsoChildren = 16,
	ConvertControls = 65536
};

/// <summary>
/// Public, Formula and Global are all 0. So HasFlag with any of them is always true, and ToString
/// of a zero value shows only one of the three names. To test for them, check that the relevant
/// bits are clear.
/// </summary>
[Flags]
public enum LlProjectParameterFlag {
	Public = 0,
	Formula = 0,
	Global = 0,
	SaveDefault = 0x00010000,
	Local = 0x10000000,
	Value = 0x20000000,
	Private = 0x40000000
};

public enum LlRTFTextMode {
	Rtf = 0,
	Plain = 1,
	Evaluated = 2,
	Raw = 3
};

public enum LlRTFContentMode {
	Normal = 0,
	Raw = 1
};

public enum LlRTFEditorAction {
};

public enum LlDesignerAction {
};

/// <summary>
/// Each member is a separate bit, so flags can be combined. For example, Fit | Meter gives 17.
/// </summary>
[Flags]
public enum LlStgsysPrintFlag {
	None = 0,
	Fit = 1,
	StackedCopies = 2,
	TryPrinterCopies = 4,
	Meter = 16,
	AbortableMeter = 32
};

public enum LlStgsysOption {
	PageNumber = 0,
	Copies = 1,
	PrinterOrientation = 2,
	PhysicalPage = 3,
	PrinterPixelsX = 6,
	PrinterPixelsY = 7,
	PrinterIndex = 12,
	ProjectName = 100,
	JobName = 101,
	PrinterName = 102,
	PrinterDevice = 103,
	PrinterPort = 104,
	User = 105,
	Creation = 106,
	CreationApp = 107,
	CreationDll = 108,
	CreationUser = 109,
	BoxType = 201,
	Units = 203,
	PrinterCount = 204,
	IsStorage = 205
};

public enum LlActionState {
	Enabled = 1,
	Disabled = 2
};

} // namespace evrilix.ListLabel14

namespace evrilix.ListLabel14
{
/// <summary>Flags of LlRTFGetText (not in LlConst).</summary>
public enum LlRTFGetTextFlags {
	/// <summary>
	/// These values are separate bits, although the enum is not marked Flags. Using both together
	/// gives 0x0101.
	/// </summary>
	RTFGETTEXT_PLAIN = 0x0001,
	RTFGETTEXT_NO_VARIABLES = 0x0100
};
}
