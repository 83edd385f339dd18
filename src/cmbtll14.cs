/*
 * Holds named integer and string constants that callers pass to the print, preview and designer
 * engine, and compare its results against. It has no fields, methods or state, so it never needs
 * an instance. Values fall into three kinds: plain enumerations, single-bit flags that are ORed
 * together, and masks that split a combined value back into its parts. Numbers repeat freely
 * between groups (0x40000000 is a barcode type, a callback bit and a group flag), so a value means
 * something only for the parameter it is passed to. C# copies const values into every assembly
 * that uses them at compile time, so changing a value here has no effect on callers until they are
 * recompiled.
 */
namespace evrilix.ListLabel14 {
/// <summary>
/// ListLabel constants. See the API reference "constants" chapter for
/// further documentation.
/// </summary>
public struct LlConst {
	// LlLanguage values (see cmbtll.h)
	public const int CMBTLANG_DEFAULT		= -1;
	/// <summary>
	/// The language ids run without gaps from 0 to 41, with -1 for the default, so a value can be
	/// range-checked as -1 &lt;= n &lt;= 41.
	/// </summary>
	public const int CMBTLANG_GERMAN		= 0;
	public const int CMBTLANG_ENGLISH		= 1;
	public const int CMBTLANG_ARABIC		= 2;
	public const int CMBTLANG_AFRIKAANS		= 3;
	public const int CMBTLANG_ALBANIAN		= 4;
	public const int CMBTLANG_BASQUE		= 5;
	public const int CMBTLANG_BULGARIAN		= 6;
	public const int CMBTLANG_BYELORUSSIAN	= 7;
	public const int CMBTLANG_CATALAN		= 8;
	public const int CMBTLANG_CHINESE		= 9;
	public const int CMBTLANG_CROATIAN		= 10;
	public const int CMBTLANG_CZECH			= 11;
	public const int CMBTLANG_DANISH		= 12;
	public const int CMBTLANG_DUTCH			= 13;
	public const int CMBTLANG_ESTONIAN		= 14;
	public const int CMBTLANG_FAEROESE		= 15;
	public const int CMBTLANG_FARSI			= 16;
	public const int CMBTLANG_FINNISH		= 17;
	public const int CMBTLANG_FRENCH		= 18;
	public const int CMBTLANG_GREEK			= 19;
	public const int CMBTLANG_HEBREW		= 20;
	public const int CMBTLANG_HUNGARIAN		= 21;
	public const int CMBTLANG_ICELANDIC		= 22;
	public const int CMBTLANG_INDONESIAN	= 23;
	public const int CMBTLANG_ITALIAN		= 24;
	public const int CMBTLANG_JAPANESE		= 25;
	public const int CMBTLANG_KOREAN		= 26;
	public const int CMBTLANG_LATVIAN		= 27;
	public const int CMBTLANG_LITHUANIAN	= 28;
	public const int CMBTLANG_NORWEGIAN		= 29;
	public const int CMBTLANG_POLISH		= 30;
	public const int CMBTLANG_PORTUGUESE	= 31;
	public const int CMBTLANG_ROMANIAN		= 32;
	public const int CMBTLANG_RUSSIAN		= 33;
	public const int CMBTLANG_SLOVAK		= 34;
	public const int CMBTLANG_SLOVENIAN		= 35;
	public const int CMBTLANG_SERBIAN		= 36;
	public const int CMBTLANG_SPANISH		= 37;
	public const int CMBTLANG_SWEDISH		= 38;
	public const int CMBTLANG_THAI			= 39;
	public const int CMBTLANG_TURKISH		= 40;
	public const int CMBTLANG_UKRAINIAN		= 41;

	// LlDebugFlags values (see cmbtll.h)
	public const int LL_DEBUG_CMBTLL				= 1;
	/// <summary>
	/// The debug flags are single bits from 1 to 64 and are meant to be ORed. For example,
	/// LL_DEBUG_CMBTLL | LL_DEBUG_CMBTLL_LOGTOFILE gives 1 + 64 = 65.
	/// </summary>
	public const int LL_DEBUG_CMBTDWG				= 2;
	public const int LL_DEBUG_CMBTLL_NOCALLBACKS	= 4;
	public const int LL_DEBUG_CMBTLL_NOSTORAGE		= 8;
	public const int LL_DEBUG_CMBTLL_NOWAITDLG		= 16;
	public const int LL_DEBUG_CMBTLL_NOSYSINFO		= 32;
	public const int LL_DEBUG_CMBTLL_LOGTOFILE		= 64;

	// LL_Version index constants (see cmbtll.h)
	public const int LL_VERSION_MAJOR		= 1;
	/// <summary>
	/// These are indexes for a version query, not bit flags. The sequence skips 6 to 10 and 13, so
	/// the indexes cannot be looped over as a contiguous range.
	/// </summary>
	public const int LL_VERSION_MINOR		= 2;
	public const int LL_VERSION_SERNO_LO	= 3;
	public const int LL_VERSION_SERNO_HI	= 4;
	public const int LL_VERSION_OEMNO		= 5;
	public const int LL_VERSION_RESMAJOR	= 11;
	public const int LL_VERSION_RESMINOR	= 12;
	public const int LL_VERSION_RESLANGUAGE = 14;

	// LL_Command values (see cmbtll.h)
	public const int LL_CMND_DRAW_USEROBJ			= 0;
	/// <summary>
	/// The callback command ids below do not follow ascending order; for example, 58 appears
	/// between 35 and 37. Match them by value only, never by their position in this list.
	/// </summary>
	public const int LL_CMND_EDIT_USEROBJ			= 1;

	/// <summary>
	/// The LL_TABLE_LINE_ values listed under this command number from 0 on their own. They overlap
	/// the command ids (LL_CMND_DRAW_USEROBJ is also 0), so they are only meaningful alongside
	/// LL_CMND_TABLELINE.
	/// </summary>
	public const int LL_CMND_TABLELINE				= 10;
	public const int LL_TABLE_LINE_HEADER			= 0;
	public const int LL_TABLE_LINE_BODY				= 1;
	public const int LL_TABLE_LINE_FOOTER			= 2;
	public const int LL_TABLE_LINE_FILL				= 3;
	public const int LL_TABLE_LINE_GROUP			= 4;
	public const int LL_TABLE_LINE_GROUPFOOTER		= 5;


	/// <summary>
	/// The LL_TABLE_FIELD_ values use the same numbering 0 to 5 as the table line values above, so
	/// header, body, footer, fill, group and group footer keep the same number in both sets.
	/// </summary>
	public const int LL_CMND_TABLEFIELD				= 11;
	public const int LL_TABLE_FIELD_HEADER			= 0;
	public const int LL_TABLE_FIELD_BODY			= 1;
	public const int LL_TABLE_FIELD_FOOTER			= 2;
	public const int LL_TABLE_FIELD_FILL			= 3;
	public const int LL_TABLE_FIELD_GROUP			= 4;
	public const int LL_TABLE_FIELD_GROUPFOOTER		= 5;

	public const int LL_CMND_EVALUATE				= 12;

	public const int LL_CMND_OBJECT					= 20;
	public const int LL_CMND_PAGE					= 21;
	public const int LL_CMND_PROJECT				= 22;

	/// <summary>
	/// The LL_RSP_GROUP_ values 0 to 3 below are a separate set and do not continue the group
	/// command numbering of 23 to 25.
	/// </summary>
	public const int LL_CMND_DRAW_GROUP_BEGIN		= 23;
	public const int LL_CMND_DRAW_GROUP_END			= 24;
	public const int LL_CMND_DRAW_GROUPLINE			= 25;
	public const int LL_RSP_GROUP_IMT				= 0;
	public const int LL_RSP_GROUP_NEXTPAGE			= 1;
	public const int LL_RSP_GROUP_OK				= 2;
	public const int LL_RSP_GROUP_DRAWFOOTER		= 3;

	public const int LL_CMND_HELP					= 30;

	public const int LL_CMND_ENABLEMENU				= 31;
	public const int LL_CMND_MODIFYMENU				= 32;
	public const int LL_CMND_SELECTMENU				= 33;
	public const int LL_CMND_GETVIEWERBUTTONSTATE	= 34;
	public const int LL_CMND_VARHELPTEXT			= 35;

	public const int LL_INFO_PRINTJOBSUPERVISION	= 58;

	/// <summary>
	/// The meter job values 1 to 3 are a separate enumeration belonging with LL_INFO_METER. They
	/// share numbers with unrelated ids such as LL_PRN_CREATE_DC.
	/// </summary>
	public const int LL_INFO_METER					= 37;
	public const int LL_METERJOB_LOAD				= 1;
	public const int LL_METERJOB_SAVE				= 2;
	public const int LL_METERJOB_CONSISTENCYCHECK	= 3;

	/// <summary>
	/// This notification id of 1000 sits far outside the 0 to 64 range used by the other callback
	/// ids in this group.
	/// </summary>
	public const int LL_NTFY_FAILSFILTER			= 1000;

	public const int LL_NTFY_PROJECTLOADED			= 63;

	public const int LL_QUERY_DESIGNERACTIONSTATE	= 64;

	public const int LL_NTFY_VIEWERBTNCLICKED		= 38;	
	
	public const int LL_CMND_DLGEXPR_VARBTN			= 39;

	/// <summary>
	/// The LL_PRN_ values 1 to 14 below are contiguous. They are a separate enumeration placed
	/// under the host printer command.
	/// </summary>
	public const int LL_CMND_HOSTPRINTER			= 40;	
	public const int LL_PRN_CREATE_DC				= 1;
	public const int LL_PRN_DELETE_DC				= 2;
	public const int LL_PRN_SET_ORIENTATION			= 3;
	public const int LL_PRN_GET_ORIENTATION			= 4;
	public const int LL_PRN_EDIT					= 5;
	public const int LL_PRN_GET_DEVICENAME			= 6;
	public const int LL_PRN_GET_DRIVERNAME			= 7;
	public const int LL_PRN_GET_PORTNAME			= 8;
	public const int LL_PRN_RESET_DC				= 9;
	public const int LL_PRN_COMPARE_PRINTER			= 10;
	public const int LL_PRN_GET_PHYSPAGE			= 11;
	public const int LL_PRN_SET_PHYSPAGE			= 12;
	public const int LL_PRN_GET_PAPERFORMAT			= 13;
	public const int LL_PRN_SET_PAPERFORMAT			= 14;

	/// <summary>
	/// The start and end values 41 and 50 bound a range of ten ids; 41 through 50 inclusive is ten
	/// values. The next id, 51, starts just past that range.
	/// </summary>
	public const int LL_OEM_TOOLBAR_START			= 41;
	public const int LL_OEM_TOOLBAR_END				= 50;
	
	public const int LL_NTFY_EXPRERROR				= 51;

	public const int LL_CMND_CHANGE_DCPROPERTIES_CREATE = 52;
	public const int LL_CMND_CHANGE_DCPROPERTIES_DOC    = 53;
	public const int LL_CMND_CHANGE_DCPROPERTIES_PAGE   = 54;	
	public const int LL_CMND_MODIFY_METAFILE			= 55;
	public const int LL_CMND_SAVEFILENAME				= 61;

	// LL_OBJECT... constants (see cmbtll.h)
	public const int OBJECT_LABEL					= 1;
	/// <summary>
	/// Object and project types use the same three values 1, 2 and 3 in the same order, so a value
	/// from one set equals its partner in the other.
	/// </summary>
	public const int OBJECT_LIST					= 2;
	public const int OBJECT_CARD					= 3;

	// LL_PROJECT... constants (see cmbtll.h)
	public const int LL_PROJECT_LABEL				= 1;
	public const int LL_PROJECT_LIST				= 2;
	public const int LL_PROJECT_CARD				= 3;

	// LL_OBJ... constants (see cmbtll.h)
	public const int LL_OBJ_MARKER					= 0x00000000;
	/// <summary>
	/// The base object types fit in the low byte, from 0x00 to 0x0C, plus 0xFF for the page. This
	/// leaves the higher bits free for the table field flags and type masks that follow.
	/// </summary>
	public const int LL_OBJ_TEXT					= 0x00000001;
	public const int LL_OBJ_RECT					= 0x00000002;
	public const int LL_OBJ_LINE					= 0x00000003;
	public const int LL_OBJ_BARCODE					= 0x00000004;
	public const int LL_OBJ_DRAWING					= 0x00000005;
	public const int LL_OBJ_TABLE					= 0x00000006;
	public const int LL_OBJ_TEMPLATE				= 0x00000007;
	public const int LL_OBJ_ELLIPSE					= 0x00000008;
	public const int LL_OBJ_GROUP					= 0x00000009;
	public const int LL_OBJ_RTF						= 0x0000000A;
	public const int LL_OBJ_LLX						= 0x0000000B;
	public const int LL_OBJ_INPUT					= 0x0000000C;
	public const int LL_OBJ_PAGE					= 0x000000FF;
	// LL_OBJ_ ... extended types, combine with one of the LL_OBJ... constants above
	public const int LL_TYPEMASK					= 0x7FF00000;
	/// <summary>
	/// The five table field flags are single bits from 0x0800 to 0x8000, above the low-byte object
	/// type. For example, LL_OBJ_TEXT | LL_TABLE_BODYFIELD gives 0x1001.
	/// </summary>
	public const int LL_TABLE_FOOTERFIELD			= 0x00008000;
	public const int LL_TABLE_GROUPFIELD			= 0x00004000;
	public const int LL_TABLE_HEADERFIELD			= 0x00002000;
	public const int LL_TABLE_BODYFIELD				= 0x00001000;
	public const int LL_TABLE_GROUPFOOTERFIELD		= 0x00000800;
	/// <summary>
	/// This mask is the OR of exactly the five field flags above: 0x8000 | 0x4000 | 0x2000 | 0x1000
	/// | 0x0800 = 0xF800. Applied to 0x1001, it gives 0x1000, which is the body field.
	/// </summary>
	public const int LL_TABLE_FIELDTYPEMASK			= 0x0000F800;
	// LL_BARCODE ... barcode methods and options, this goes into the
	// type parameter of the "Barcode(Add)Object" LL commands
	// found in cmbtll.h. Combine with a value below combined with '|'
	public const int LL_BARCODE						= 0x40000000;
	/// <summary>
	/// Barcode method values are the barcode type tag plus a method number in the low byte. EAN13
	/// uses method 0, so it equals the bare LL_BARCODE tag. The built-in methods run from 0x00 to
	/// 0x22.
	/// </summary>
	public const int LL_BARCODE_EAN13				= 0x40000000;
	public const int LL_BARCODE_EAN8				= 0x40000001;
	public const int LL_BARCODE_UPCA				= 0x40000002;
	public const int LL_BARCODE_UPCE				= 0x40000003;
	public const int LL_BARCODE_3OF9				= 0x40000004;
	public const int LL_BARCODE_25INDUSTRIAL		= 0x40000005;
	public const int LL_BARCODE_25INTERLEAVED		= 0x40000006;
	public const int LL_BARCODE_25DATALOGIC			= 0x40000007;
	public const int LL_BARCODE_25MATRIX			= 0x40000008;
	public const int LL_BARCODE_POSTNET				= 0x40000009;
	public const int LL_BARCODE_FIM					= 0x4000000A;
	public const int LL_BARCODE_CODABAR				= 0x4000000B;
	public const int LL_BARCODE_EAN128				= 0x4000000C;
	public const int LL_BARCODE_CODE128				= 0x4000000D;
	public const int LL_BARCODE_DP_LEITCODE			= 0x4000000E;
	public const int LL_BARCODE_DP_IDENTCODE		= 0x4000000F;
	public const int LL_BARCODE_GERMAN_PARCEL		= 0x40000010;
	public const int LL_BARCODE_CODE93				= 0x40000011;
	public const int LL_BARCODE_MSI					= 0x40000012;
	public const int LL_BARCODE_CODE11				= 0x40000013;
	public const int LL_BARCODE_MSI_10_CD			= 0x40000014;
	public const int LL_BARCODE_MSI_10_10			= 0x40000015;
	public const int LL_BARCODE_MSI_11_10			= 0x40000016;
	public const int LL_BARCODE_MSI_PLAIN			= 0x40000017;
	public const int LL_BARCODE_EAN14				= 0x40000018;
	public const int LL_BARCODE_UCC14				= 0x40000019;

	public const int LL_BARCODE_CODE39				= 0x4000001A;
	public const int LL_BARCODE_CODE39_CRC43		= 0x4000001B;
	public const int LL_BARCODE_PZN					= 0x4000001C;
	public const int LL_BARCODE_CODE39_EXT			= 0x4000001D;
	public const int LL_BARCODE_JAPANESE_POSTAL		= 0x4000001E;
	public const int LL_BARCODE_RM4SCC				= 0x4000001F;
	public const int LL_BARCODE_RM4SCC_CRC			= 0x40000020;
	public const int LL_BARCODE_SSCC				= 0x40000021;
	public const int LL_BARCODE_ISBN				= 0x40000022;

	/// <summary>
	/// Methods from 0x40 upward are defined relative to this base rather than as literals, so
	/// PDF417 is 0x40000040 and QR code is 0x40000046. Moving the base moves all seven of them.
	/// </summary>
	public const int LL_BARCODE_LLXSTART			= 0x40000040;

	public const int LL_BARCODE_PDF417				= LL_BARCODE_LLXSTART+0;
	public const int LL_BARCODE_MAXICODE			= LL_BARCODE_LLXSTART+1;
	public const int LL_BARCODE_MAXICODE_UPS		= LL_BARCODE_LLXSTART+2;
	public const int LL_BARCODE_JAPAN_POSTAL		= LL_BARCODE_LLXSTART+3;
	public const int LL_BARCODE_DATAMATRIX			= LL_BARCODE_LLXSTART+4;
	public const int LL_BARCODE_AZTEC				= LL_BARCODE_LLXSTART+5;
	public const int LL_BARCODE_QRCODE				= LL_BARCODE_LLXSTART+6;

	/// <summary>
	/// ANDing with this mask extracts the method number. For example, LL_BARCODE_QRCODE &amp; 0xFF
	/// gives 0x46.
	/// </summary>
	public const int LL_BARCODE_METHODMASK			= 0x000000FF;
	/// <summary>
	/// The text options are bits 0x100 and 0x200, just above the method byte, so they can be ORed
	/// onto a method without disturbing it. For example, LL_BARCODE_EAN8 | LL_BARCODE_WITHTEXT
	/// gives 0x40000101.
	/// </summary>
	public const int LL_BARCODE_WITHTEXT			= 0x00000100;
	public const int LL_BARCODE_WITHOUTTEXT			= 0x00000200;

	/// <summary>
	/// TEXTDONTCARE is zero, so ORing it changes nothing. It is the same as leaving out both text
	/// bits.
	/// </summary>
	public const int LL_BARCODE_TEXTDONTCARE		= 0x00000000;

	/// <summary>
	/// Drawing values follow the same pattern as barcodes: the type tag 0x20000000 plus a method
	/// number from 1 to 7, which LL_DRAWING_METHODMASK extracts.
	/// </summary>
	public const int LL_DRAWING						= 0x20000000;
	public const int LL_DRAWING_HMETA				= 0x20000001;
	public const int LL_DRAWING_USEROBJ				= 0x20000002;
	public const int LL_DRAWING_USEROBJ_DLG			= 0x20000003;
	public const int LL_DRAWING_HBITMAP				= 0x20000004;
	public const int LL_DRAWING_HICON				= 0x20000005;
	public const int LL_DRAWING_HEMETA				= 0x20000006;
	public const int LL_DRAWING_HDIB				= 0x20000007;

	public const int LL_DRAWING_METHODMASK			= 0x000000FF;

	public const int LL_META_MAXX					= 10000;
	public const int LL_META_MAXY					= 10000;

	/// <summary>
	/// For text, numeric and date, the first method value has method number 0.
	/// LL_TEXT_ALLOW_WORDWRAP is therefore identical to the bare LL_TEXT tag, and passing the tag
	/// alone selects that method.
	/// </summary>
	public const int LL_TEXT						= 0x10000000;
	public const int LL_TEXT_ALLOW_WORDWRAP			= 0x10000000;
	public const int LL_TEXT_DENY_WORDWRAP			= 0x10000001;
	public const int LL_TEXT_FORCE_WORDWRAP			= 0x10000002;

	public const int LL_NUMERIC						= 0x08000000;
	public const int LL_NUMERIC_LOCALIZED			= 0x08000001;

	/// <summary>
	/// The date methods follow the same pattern, tag 0x04000000 plus a method number from 1 to 8.
	/// For example, LL_DATE_YMD &amp; LL_DATE_METHODMASK gives 6.
	/// </summary>
	public const int LL_DATE						= 0x04000000;
	public const int LL_DATE_DELPHI_1				= 0x04000001;
	public const int LL_DATE_DELPHI					= 0x04000002;
	/// <summary>
	/// DELPHI, MS and OLE share 0x04000002, so code that compares a date type cannot tell these
	/// three apart.
	/// </summary>
	public const int LL_DATE_MS						= 0x04000002;
	public const int LL_DATE_OLE					= 0x04000002;
	public const int LL_DATE_VFOXPRO				= 0x04000003;
	public const int LL_DATE_DMY					= 0x04000004;
	public const int LL_DATE_MDY					= 0x04000005;
	public const int LL_DATE_YMD					= 0x04000006;
	public const int LL_DATE_YYYYMMDD				= 0x04000007;
	public const int LL_DATE_LOCALIZED				= 0x04000008;

	public const int LL_DATE_METHODMASK				= 0x000000FF;

	/// <summary>
	/// Boolean, RTF, HTML and LLX object are bare type tags with no method numbers defined here.
	/// Each lies inside LL_TYPEMASK.
	/// </summary>
	public const int LL_BOOLEAN						= 0x02000000;

	public const int LL_RTF							= 0x01000000;
	
	public const int LL_HTML						= 0x00800000;

	public const int LL_LLXOBJECT					= 0x00100000;


	// LL_... function call flags (see cmbtll.h)
	public const int LL_FIXEDNAME						= 0x00008000;
	/// <summary>
	/// These call flags are distinct single bits and can be ORed. LL_FIXEDNAME uses 0x8000, the
	/// same bit as LL_FILE_ALSONEW, which belongs to another parameter.
	/// </summary>
	public const int LL_NOSAVEAS						= 0x00004000;
	public const int LL_EXPRCONVERTQUIET				= 0x00001000;
	public const int LL_NONAMEINTITLE					= 0x00000800;
	/*
	 * LL_PRVOPT_... constants (see cmbtll.h)
	 */
	public const int LL_PRVOPT_PRN_USEDEFAULT			= 0; // force use of default printer
	/// <summary>
	/// The four printer-choice values 0 to 3 fill exactly the two bits of LL_PRVOPT_PRN_ASSIGNMASK,
	/// so value &amp; 3 recovers the choice from a word that carries other bits.
	/// </summary>
	public const int LL_PRVOPT_PRN_ASKPRINTERIFNEEDED	= 1;
	public const int LL_PRVOPT_PRN_ASKPRINTERALWAYS		= 2; // always let user choose printer
	public const int LL_PRVOPT_PRN_ALWAYSUSEDEFAULT		= 3;
	public const int LL_PRVOPT_PRN_ASSIGNMASK			= 3;

	/// <summary>
	/// Option indexes for print option calls. STARTPAGE and PAGE share index 1, so they name the
	/// same option. Indexes 5 to 8 follow a gap at 4.
	/// </summary>
	public const int LL_OPTION_COPIES					=  0;
	public const int LL_OPTION_STARTPAGE				=  1;
	public const int LL_OPTION_PAGE						=  1;
	public const int LL_OPTION_OFFSET					=  2;
	public const int LL_OPTION_COPIES_SUPPORTED			=  3;

	public const int LL_OPTION_FIRSTPAGE				=  5;
	public const int LL_OPTION_LASTPAGE					=  6;
	public const int LL_OPTION_JOBPAGES					=  7;
	public const int LL_OPTION_PRINTORDER				=  8;

	
	// ... direct constants
	public const int LL_PRNOPT_COPIES					=  0;
		/// <summary>
		/// LL_COPIES_HIDE and LL_PAGE_HIDE are -32768, the minimum value of a signed 16-bit
		/// integer, which cannot be a real copy count or page number. The indented constants below
		/// each LL_PRNOPT_ entry are values for that option, not further option indexes.
		/// </summary>
		public const int LL_COPIES_HIDE						= -32768;
	public const int LL_PRNOPT_STARTPAGE				=  1;
	public const int LL_PRNOPT_PAGE						=  1;
		public const int LL_PAGE_HIDE						= -32768;
	public const int LL_PRNOPT_OFFSET					=  2;
	public const int LL_PRNOPT_COPIES_SUPPORTED			=  3;
	public const int LL_PRNOPT_JOBID					= 17;
	/// <summary>
	/// The unit values run from 0 to 7 as an enumeration, not as flags. For example, 5 is a
	/// separate choice, not 1 | 4.
	/// </summary>
	public const int LL_PRNOPT_UNITS					=  4;
		public const int LL_UNITS_MM_DIV_10					=  0; // constants for LL_PRNOPT_UNITS
		public const int LL_UNITS_INCH_DIV_100				=  1;
		public const int LL_UNITS_INCH_DIV_1000				=  2;
		public const int LL_UNITS_SYSDEFAULT				=  3;
		public const int LL_UNITS_SYSDEFAULT_LORES			=  4;
		public const int LL_UNITS_MM_DIV_100				=  5;
		public const int LL_UNITS_MM_DIV_1000				=  6;
		public const int LL_UNITS_SYSDEFAULT_HIRES			=  7;
	public const int LL_PRNOPT_FIRSTPAGE				=  5;
	public const int LL_PRNOPT_LASTPAGE					=  6;
	public const int LL_PRNOPT_JOBPAGES					=  7;
	public const int LL_PRNOPT_PRINTORDER				=  8;
		/// <summary>
		/// Print order values 0 to 3 form a plain enumeration for LL_PRNOPT_PRINTORDER.
		/// </summary>
		public const int LL_PRINTORDER_HORZ_LTRB			= 0;
		public const int LL_PRINTORDER_VERT_LTRB			= 1;
		public const int LL_PRINTORDER_HORZ_RBLT			= 2;
		public const int LL_PRINTORDER_VERT_RBLT			= 3;
	public const int LL_PRNOPT_PRINTORDER_P1			=  9;
	public const int LL_PRNOPT_PRINTORDER_P2			= 10;
	public const int LL_PRNOPT_DEFPRINTERINSTALLED		= 11;
	public const int LL_PRNOPT_PRINTDLG_DESTMASK		= 12;
	public const int LL_PRNOPT_USEMEMORYMETAFILE		= 22;
		/// <summary>
		/// The destination values are single bits 0x01 to 0x08, so several can be ORed. For
		/// example, LL_DESTINATION_PRN | LL_DESTINATION_PRV gives 0x03.
		/// </summary>
		public const int LL_DESTINATION_PRN					= 0x01;
		public const int LL_DESTINATION_PRV					= 0x02;
		public const int LL_DESTINATION_FILE				= 0x04;
		public const int LL_DESTINATION_EXTERN				= 0x08;
	public const int LL_PRNOPT_PRINTDLG_DEST			= 13;
	public const int LL_PRNOPT_PRINTDLG_ONLYPRINTERCOPIES = 14;

	// LLPrintSetOption/LLPrintGetOption string options
	public const int LL_PRNOPTSTR_PRINTDST_FILENAME		= 0;
	/// <summary>
	/// String option indexes 0 to 3 form their own numbering. They overlap the integer option
	/// indexes above, so the matching get or set call decides which set a number refers to.
	/// </summary>
	public const int LL_PRNOPTSTR_EXPORTDESCR			= 1;	
	public const int LL_PRNOPTSTR_EXPORT				= 2;
	public const int LL_PRNOPTSTR_PRINTJOBNAME			= 3;

	/*
	 * LL_PRINT_... constants (see cmbtll.h)
	 */
	public const int LL_PRINT_V1POINTX				= 0;
	/// <summary>
	/// The print modes are the single bits 0x0100, 0x0200, 0x0400 and 0x0800, all covered by
	/// LL_PRINT_MODEMASK. LL_PRINT_V1POINTX is zero and sets no bit.
	/// </summary>
	public const int LL_PRINT_NORMAL				= 0x0100;
	public const int LL_PRINT_PREVIEW				= 0x0200; // use LLPRINT_STORAGE
	/// <summary>
	/// PREVIEW and STORAGE are both 0x0200, and USERSELECT and EXPORT are both 0x0800, so each pair
	/// is interchangeable in any call.
	/// </summary>
	public const int LL_PRINT_STORAGE				= 0x0200; // new name for LLPRINT_PREVIEW
	public const int LL_PRINT_FILE					= 0x0400;
	public const int LL_PRINT_USERSELECT			= 0x0800; // use LL_PRINT_EXPORT
	public const int LL_PRINT_EXPORT				= 0x0800; // new name
	/// <summary>
	/// The mask 0x0F00 isolates the mode from the extra flags. For example, (LL_PRINT_STORAGE |
	/// LL_PRINT_MULTIPLE_JOBS) is 0x1200, and 0x1200 &amp; 0x0F00 gives 0x0200.
	/// </summary>
	public const int LL_PRINT_MODEMASK				= 0x0F00;
	// to be ORred with LLPRINT_NORMAL or LLPRINT_STORAGE
	public const int LL_PRINT_MULTIPLE_JOBS			= 0x1000;
	public const int LL_PRINT_KEEPJOB				= 0x2000;
	public const int LL_PRINT_FILENAME_IS_HGLOBAL	= 0x4000;


	/*
	 *	LL_BOXTYPE_... constants (see cmbtll.h)
	 */
	public const int LL_BOXTYPE_NORMALMETER			= 0;	// Normal meter box
	public const int LL_BOXTYPE_BRIDGEMETER			= 1;	// Normal meter box in bridge mode
	public const int LL_BOXTYPE_NORMALWAIT			= 2;	// Normal wait box
	public const int LL_BOXTYPE_BRIDGEWAIT			= 3;	// Normal wait box in bridge mode
	public const int LL_BOXTYPE_EMPTYWAIT			= 4;	// Empty wait box, message comes from exe
	public const int LL_BOXTYPE_EMPTYABORT			= 5;	// Empty wait box with abort button, message comes from exe
	public const int LL_BOXTYPE_STDWAIT				= 6;	// Standard wait box, message comes from exe
	public const int LL_BOXTYPE_STDABORT			= 7;	// Standard wait box with abort button, message comes from exe
	/// <summary>
	/// NONE is -1, outside the 0 to 7 range of the visible box types, so a range check on 0 to 7
	/// rejects it.
	/// </summary>
	public const int LL_BOXTYPE_NONE				= -1;	// no meter/waitbox visible

	public const int LL_FILE_ALSONEW				= 0x8000;

	/*
	 * LSFCTPARATYPE_... constants for LL_FX_DESCR.flags (see cmbtll.dd)
	 */
	// these are for the minparacount
	public const int LL_FCTPARATYPE_DOUBLE		= 0x00000001;
	/// <summary>
	/// The parameter type bits run from 0x01 to 0x20, one per expression type, and can be ORed to
	/// allow several types.
	/// </summary>
	public const int LL_FCTPARATYPE_DATE		= 0x00000002;
	public const int LL_FCTPARATYPE_STRING		= 0x00000004;
	public const int LL_FCTPARATYPE_BOOL		= 0x00000008;
	public const int LL_FCTPARATYPE_DRAWING		= 0x00000010;
	public const int LL_FCTPARATYPE_BARCODE		= 0x00000020;
	/// <summary>
	/// ALL is the OR of the six type bits: 0x01 | 0x02 | 0x04 | 0x08 | 0x10 | 0x20 = 0x3F.
	/// </summary>
	public const int LL_FCTPARATYPE_ALL			= LL_FCTPARATYPE_DOUBLE
												| LL_FCTPARATYPE_DATE
												| LL_FCTPARATYPE_STRING
												| LL_FCTPARATYPE_BOOL
												| LL_FCTPARATYPE_DRAWING
												| LL_FCTPARATYPE_BARCODE;
	// these are for the maxparacount
	public const int LL_FCTPARATYPE_PARA1		= (0x8000+1);
	/// <summary>
	/// These values set bit 0x8000 plus a small number: PARA1 to PARA4 are 0x8001 to 0x8004. The
	/// 0x8000 bit keeps them apart from the plain type bits, which stop at 0x20.
	/// </summary>
	public const int LL_FCTPARATYPE_PARA2		= (0x8000+2);
	public const int LL_FCTPARATYPE_PARA3		= (0x8000+3);
	public const int LL_FCTPARATYPE_PARA4		= (0x8000+4);
	/// <summary>
	/// SAME is 0x8000 | 0x3F = 0x803F. It is the only value here that carries both the 0x8000
	/// marker and all the type bits.
	/// </summary>
	public const int LL_FCTPARATYPE_SAME		= 0x8000 | LL_FCTPARATYPE_ALL;

	/*
	 * LSEXPRTYPE_... constants for LL_FX_DESCR.exprtype (see cmbtll.dd)
	 */
	public const int LL_EXPRTYPE_DOUBLE			= 1;
	/// <summary>
	/// The expression result types are an enumeration from 1 to 6, not bits. For example, 3 is
	/// string, not double | date.
	/// </summary>
	public const int LL_EXPRTYPE_DATE			= 2;
	public const int LL_EXPRTYPE_STRING			= 3;
	public const int LL_EXPRTYPE_BOOL			= 4;
	public const int LL_EXPRTYPE_DRAWING		= 5;
	public const int LL_EXPRTYPE_BARCODE		= 6;

	/*
	 * LL_OPTION_... constants (see cmbtll.h)
	 */
	public const int LL_OPTION_NEWEXPRESSIONS		=  0;
	/// <summary>
	/// The integer option ids below are listed roughly, not strictly, in ascending order. Gaps
	/// exist, for example 12, 16 and 17 are not defined here, and some ids such as 107 and 115 to
	/// 118 appear among much lower ones, so look options up by value.
	/// </summary>
	public const int LL_OPTION_ONLYONETABLE			=  1;

	public const int LL_OPTION_TABLE_COLORING		=  2;
	public const int LL_OPTION_LLXINTERFACE			= 53;
		/// <summary>
		/// The three coloring values 0 to 2 are settings for LL_OPTION_TABLE_COLORING. Their
		/// numbers overlap option ids such as LL_OPTION_NEWEXPRESSIONS, which is 0.
		/// </summary>
		public const int LL_COLORING_LL					= 0;
		public const int LL_COLORING_PROGRAM			= 1;
		public const int LL_COLORING_DONTCARE			= 2;

	public const int LL_OPTION_SUPERVISOR			=  3;
	public const int LL_OPTION_UNITS				=  4;
	public const int LL_OPTION_TABSTOPS				=  5;
		public const int LL_TABS_DELETE					= 0;
		public const int LL_TABS_EXPAND					= 1;

	public const int LL_OPTION_CALLBACKMASK			=  6;
		/// <summary>
		/// The callback mask bits run from 0x02000000 to 0x40000000, one per callback kind, and are
		/// ORed into the value for LL_OPTION_CALLBACKMASK. For example, LL_CB_PAGE | LL_CB_OBJECT
		/// gives 0x50000000.
		/// </summary>
		public const int LL_CB_PAGE						= 0x40000000;
		public const int LL_CB_PROJECT					= 0x20000000;
		public const int LL_CB_OBJECT					= 0x10000000;
		public const int LL_CB_HELP						= 0x08000000;
		public const int LL_CB_TABLELINE				= 0x04000000;
		public const int LL_CB_TABLEFIELD				= 0x02000000;
	public const int LL_OPTION_CALLBACKPARAMETER	=  7;

	public const int LL_OPTION_HELPAVAILABLE		=  8;
	public const int LL_OPTION_SORTVARIABLES		=  9;
	public const int LL_OPTION_SUPPORTPAGEBREAK		= 10;
	public const int LL_OPTION_SHOWPREDEFVARS		= 11;
	public const int LL_OPTION_USEHOSTPRINTER		= 13;
	public const int LL_OPTION_EXTENDEDEVALUATION	= 14;
	public const int LL_OPTION_TABREPRESENTATIONCODE	= 15;
	public const int LL_OPTION_METRIC				= 18;
	public const int LL_OPTION_ADDVARSTOFIELDS		= 19;
	public const int LL_OPTION_MULTIPLETABLELINES	= 20;
	public const int LL_OPTION_CONVERTCRLF			= 21;
	public const int LL_OPTION_WIZ_FILENEW			= 22;
	public const int LL_OPTION_RETREPRESENTATIONCODE = 23;

	/** Viewer/Zoom position and size information */
	public const int LL_OPTION_PRVZOOM_PERC		= 25;
	/// <summary>
	/// Left, top, width and height of the preview rectangle use four consecutive ids, 26 to 29,
	/// right after the zoom percentage at 25.
	/// </summary>
	public const int LL_OPTION_PRVRECT_LEFT		= 26;
	public const int LL_OPTION_PRVRECT_TOP		= 27;
	public const int LL_OPTION_PRVRECT_WIDTH	= 28;
	public const int LL_OPTION_PRVRECT_HEIGHT	= 29;


	/**
	 * Options for the scheme used by ListLabel to store the print jobs
	 * while  ListLabel preview is running
	 */
	public const int LL_OPTION_STORAGESYSTEM		= 30;
		/// <summary>
		/// The storage system choices are 0 and 1, settings for option 30.
		/// </summary>
		public const int LL_STG_COMPAT4					= 0;
		public const int LL_STG_STORAGE					= 1;

	/**
	 * Options for compression of the print storage
	 */
	public const int LL_OPTION_COMPRESSSTORAGE		= 31;

	/// <summary>
	/// Options 32 to 34 continue the sequence after the compression option at 31.
	/// </summary>
	public const int LL_OPTION_NOPARAMETERCHECK		= 32;
	public const int LL_OPTION_NONOTABLECHECK		= 33;
	public const int LL_OPTION_DRAWFOOTERLINEONPRINT	= 34;

	/** more viewer position and size options */
	public const int LL_OPTION_PRVZOOM_LEFT		= 35;
	/// <summary>
	/// The second group of zoom rectangle options uses ids 35 to 38, mirroring the order of 26 to
	/// 29: left, top, width, height.
	/// </summary>
	public const int LL_OPTION_PRVZOOM_TOP		= 36;
	public const int LL_OPTION_PRVZOOM_WIDTH	= 37;
	public const int LL_OPTION_PRVZOOM_HEIGHT	= 38;


	/// <summary>
	/// Option ids 40 to 83 follow, with 45, 60 to 63 and 73 not defined here.
	/// </summary>
	public const int	LL_OPTION_SPACEOPTIMIZATION  = 40;
	public const int	LL_OPTION_REALTIME  = 41;
	public const int	LL_OPTION_AUTOMULTIPAGE  = 42;
	public const int	LL_OPTION_USEBARCODESIZES  = 43;
	public const int	LL_OPTION_MAXRTFVERSION  = 44;
	public const int	LL_OPTION_VARSCASESENSITIVE  = 46;
	public const int	LL_OPTION_DELAYTABLEHEADER  = 47;
	public const int	LL_OPTION_OFNDIALOG_EXPLORER  = 48;
	public const int	LL_OPTION_EMFRESOLUTION  = 49;
	public const int	LL_OPTION_SETCREATIONINFO  = 50;
	public const int	LL_OPTION_XLATVARNAMES  = 51;
	public const int	LL_OPTION_LANGUAGE  = 52;
	public const int	LL_OPTION_PHANTOMSPACEREPRESENTATIONCODE = 54;
	public const int    LL_OPTION_LOCKNEXTCHARREPRESENTATIONCODE = 55;
	public const int	LL_OPTION_EXPRSEPREPRESENTATIONCODE = 56;
	public const int	LL_OPTION_DEFPRINTERINSTALLED		= 57;
	public const int	LL_OPTION_CALCSUMVARSONINVISIBLELINES	= 58;
	/// <summary>
	/// These ids, 107 and 115 to 118, lie far above their neighbours in this list. Their numeric
	/// value, not their position, identifies them.
	/// </summary>
	public const int	LL_OPTION_CALC_SUMVARS_ON_PARTIAL_LINES = 107;
	public const int	LL_OPTION_PROJECTBACKUP = 115;
	public const int	LL_OPTION_ERR_ON_FILENOTFOUND = 116;
	public const int	LL_OPTION_NOFAXVARS = 117;
	public const int	LL_OPTION_NOMAILVARS = 118;
	public const int	LL_OPTION_NOFOOTERPAGEWRAP	= 59;
	public const int	LL_OPTION_IMMEDIATELASTPAGE	= 64;
	public const int	LL_OPTION_LCID				= 65;
	/** when to quote texts with text quote if LL_OPTION_TEXTQUOTEREPRESENTATIONCODE is set to a non-zero character value */
	public const int	LL_OPTION_TEXTQUOTEREPRESENTATIONCODE = 66;
	public const int	LL_OPTION_SCALABLEFONTSONLY			= 67;
	public const int	LL_OPTION_NOTIFICATIONMESSAGEHWND	= 68;
	public const int	LL_OPTION_DEFDEFFONT				= 69;
	public const int	LL_OPTION_CODEPAGE					= 70;
	public const int	LL_OPTION_FORCEFONTCHARSET			= 71;
	public const int	LL_OPTION_COMPRESSRTF				= 72;
	public const int	LL_OPTION_ALLOW_LLX_EXPORTERS		= 74;
	public const int	LL_OPTION_SUPPORTS_PRNOPTSTR_EXPORT	= 75;
	public const int	LL_OPTION_DEBUGFLAG					= 76;
	public const int	LL_OPTION_SKIPRETURNATENDOFRTF		= 77;
	public const int	LL_OPTION_INTERCHARSPACING			= 78;
	public const int	LL_OPTION_INCLUDEFONTDESCENT			= 79;
	public const int	LL_OPTION_RESOLUTIONCOMPATIBLETO9X	= 80;
	public const int	LL_OPTION_USECHARTFIELDS			= 81;
	public const int	LL_OPTION_OFNDIALOG_NOPLACESBAR		= 82;
	public const int	LL_OPTION_SKETCH_COLORDEPTH			= 83;

	/// <summary>
	/// From here the option ids jump to 135 and up. LL_OPTION_RESERVED at 1000 is above every other
	/// option id defined in this struct.
	/// </summary>
	public const int	LL_OPTION_INCREMENTAL_PREVIEW = 135;

	public const int LL_OPTION_SUPPORT_HUGESTORAGEFS = 138;
	public const int LL_OPTION_NOAUTOPROPERTYCORRECTION = 139;
	public const int LL_OPTION_DESIGNERPREVIEWPARAMETER = 141;
	public const int LL_OPTION_DESIGNEREXPORTPARAMETER = 143;
	public const int LL_OPTION_DESIGNERPRINT_SINGLETHREADED = 144;

	public const int LL_OPTION_RESERVED					= 1000;





	/*
	 * LL_OPTIONSTR_ constants (see cmbtll.h)
	 */
	public const int	LL_OPTIONSTR_LABEL_PRJEXT		=  0;
	/// <summary>
	/// The first nine string option ids form a 3 x 3 grid: label starts at 0, card at 3 and list at
	/// 6, each followed by project, preview and print extensions. For example,
	/// LL_OPTIONSTR_CARD_PRNEXT = 3 + 2 = 5.
	/// </summary>
	public const int	LL_OPTIONSTR_LABEL_PRVEXT		=  1;
	public const int	LL_OPTIONSTR_LABEL_PRNEXT		=  2;

	public const int	LL_OPTIONSTR_CARD_PRJEXT		=  3;
	public const int	LL_OPTIONSTR_CARD_PRVEXT		=  4;
	public const int	LL_OPTIONSTR_CARD_PRNEXT		=  5;

	public const int	LL_OPTIONSTR_LIST_PRJEXT		=  6;
	public const int	LL_OPTIONSTR_LIST_PRVEXT		=  7;
	public const int	LL_OPTIONSTR_LIST_PRNEXT		=  8;

	/// <summary>
	/// The string option ids skip 9 to 11 and leave other gaps, so they are not a contiguous range.
	/// </summary>
	public const int	LL_OPTIONSTR_LLXPATHLIST			= 12;

	public const int	LL_OPTIONSTR_SHORTDATEFORMAT			= 13;
	public const int	LL_OPTIONSTR_DECIMAL				= 14;
	public const int	LL_OPTIONSTR_THOUSAND				= 15;
	public const int	LL_OPTIONSTR_CURRENCY				= 16;

	public const int	LL_OPTIONSTR_EXPORTS_AVAILABLE		= 17;
	public const int	LL_OPTIONSTR_EXPORTS_ALLOWED		= 18;

	public const int	LL_OPTIONSTR_DEFDEFFONT				= 19;

	public const int	LL_OPTIONSTR_EXPORTFILELIST			= 20;

	public const int	LL_OPTIONSTR_MAILTO					= 24;
	public const int	LL_OPTIONSTR_MAILTO_CC				= 25;
	public const int	LL_OPTIONSTR_MAILTO_BCC				= 26;
	public const int	LL_OPTIONSTR_MAILTO_SUBJECT			= 27;
	public const int	LL_OPTIONSTR_SAVEAS_PATH			= 28;

	/// <summary>
	/// The project descriptions keep the same label, card, list order as the extension grid above,
	/// at 29, 30 and 31.
	/// </summary>
	public const int	LL_OPTIONSTR_LABEL_PRJDESCR			= 29;
	public const int	LL_OPTIONSTR_CARD_PRJDESCR			= 30;
	public const int	LL_OPTIONSTR_LIST_PRJDESCR			= 31;

	public const int	LL_OPTIONSTR_LLFILEDESCR			= 32;
	public const int	LL_OPTIONSTR_PROJECTPASSWORD		= 33;

	public const int	LL_OPTIONSTR_LOGFILEPATH			= 43;

	public const int	LL_OPTIONSTR_LICENSINGINFO			= 44;

	public const int	LL_OPTIONSTR_PREVIEWFILENAME			= 46;
	public const int	LL_OPTIONSTR_EXPORTS_ALLOWED_IN_PREVIEW	= 47;
	public const int	LL_OPTIONSTR_HELPFILENAME				= 48;
	public const int	LL_OPTIONSTR_NULLVALUE					= 49;

	/// <summary>
	/// The fax string ids 34 to 39 are listed after id 49 but fit between 33 and 43 numerically.
	/// </summary>
	public const int	LL_OPTIONSTR_FAX_RECIPNAME				= 34;
	public const int	LL_OPTIONSTR_FAX_RECIPNUMBER			= 35;
	public const int	LL_OPTIONSTR_FAX_QUEUENAME				= 36;
	public const int	LL_OPTIONSTR_FAX_SENDERNAME				= 37;
	public const int	LL_OPTIONSTR_FAX_SENDERCOMPANY			= 38;
	public const int	LL_OPTIONSTR_FAX_SENDERDEPT				= 39;
	public const int	LL_OPTIONSTR_ORIGINALPROJECTFILENAME	= 51;


	/*
	 * LL_SYSCOMMAND_... constants (see cmbtll.h)
	 */
	public const int LL_SYSCOMMAND_MINIMIZE				= -1;
	/// <summary>
	/// The system command values are negative, -1 and -2, so no zero or positive value is confused
	/// with them.
	/// </summary>
	public const int LL_SYSCOMMAND_MAXIMIZE				= -2;

	/*
	 * LL_OPTION_DLGBOXMODE values (see cmbtll.h)
	 */
	public const int LL_DLGBOXMODE_3DBUTTONS			= 0x8000;
	/// <summary>
	/// Dialog box modes combine one style number in the low bits, from 0x0000 to 0x000B, with flag
	/// bits 0x0800 to 0x8000. For example, LL_DLGBOXMODE_ALT1 | LL_DLGBOXMODE_3DBUTTONS gives
	/// 0x8002.
	/// </summary>
	public const int LL_DLGBOXMODE_3DFRAME2				= 0x4000;
	public const int LL_DLGBOXMODE_3DFRAME				= 0x1000;
	public const int LL_DLGBOXMODE_NOBITMAPS			= 0x2000;
	/// <summary>
	/// DONTCARE is zero, so it is chosen whenever no style number is ORed in.
	/// </summary>
	public const int LL_DLGBOXMODE_DONTCARE				= 0x0000;
	public const int LL_DLGBOXMODE_SAA					= 0x0001;
	public const int LL_DLGBOXMODE_ALT1					= 0x0002;
	public const int LL_DLGBOXMODE_ALT2					= 0x0003;
	public const int LL_DLGBOXMODE_ALT3					= 0x0004;
	public const int LL_DLGBOXMODE_ALT4					= 0x0005;
	public const int LL_DLGBOXMODE_ALT5					= 0x0006;
	public const int LL_DLGBOXMODE_ALT6					= 0x0007;
	public const int LL_DLGBOXMODE_ALT7					= 0x0008;
	public const int LL_DLGBOXMODE_ALT8					= 0x0009;
	public const int LL_DLGBOXMODE_ALT9					= 0x000A;
	public const int LL_DLGBOXMODE_ALT10				= 0x000B;
	public const int LL_DLGBOXMODE_TOOLTIPS98			= 0x0800;


	/*
	 * LL_CONTAINER_... constants (see cmbtll.h)
	 */
	public const int LL_CTL_ADDTOSYSMENU				= 4;
	/// <summary>
	/// The container values 4, 16 and 65536 are distinct single bits (0x4, 0x10 and 0x10000) and
	/// can be combined.
	/// </summary>
	public const int LL_CTL_ALSOCHILDREN				= 16;
	public const int LL_CTL_CONVERTCONTROLS				= 65536;



	/*
	 * LL_GROUP_... constants (see cmbtll.h)
	 */
	public const int LL_GROUP_ALWAYSFOOTER				= 0x40000000;





	/*
	 * LSPRINTERCONFIG_... constants (see cmbtll.h)
	 */
	public const int LL_PRINTERCONFIG_SAVE				= 1;
	/// <summary>
	/// The printer configuration values 1 and 2 are an enumeration, not flags.
	/// </summary>
	public const int LL_PRINTERCONFIG_RESTORE			= 2;





	// LL_ERR_STG... constants (see cmbtll.h)
	public const int LL_ERR_STG_NOSTORAGE			= -1000;		// Not a storage file
	/// <summary>
	/// Storage errors are negative and run from -1000 to -1010, a block separate from the general
	/// error codes further down.
	/// </summary>
	public const int LL_ERR_STG_BADVERSION			= -1001;		// Bad storage version
	public const int LL_ERR_STG_READ				= -1002;		// Read error
	public const int LL_ERR_STG_WRITE				= -1003;		// Write error
	public const int LL_ERR_STG_UNKNOWNSYSTEM		= -1004;		// Unknown storage-system
	public const int LL_ERR_STG_BADHANDLE			= -1005;		// Bad storage handle
	public const int LL_ERR_STG_ENDOFLIST			= -1006;		// At end of list
	public const int LL_ERR_STG_BADJOB				= -1007;		// Bad job handle
	public const int LL_ERR_STG_ACCESSDENIED		= -1008;		// Access to spooled file denied
	public const int LL_ERR_STG_BADSTORAGE			= -1009;		// Bad storage file
	public const int LL_ERR_STG_CANNOTGETMETAFILE	= -1010;		// Cannot retrieve metafile


	/*
	 *	LS_STGSYS_... constants (see cmbtll.h)
	 */
	public const int LL_STGSYS_OPTION_HAS16BITPAGES		= 200;
	/// <summary>
	/// Storage option ids form three blocks: 0 to 16 for page and printer values, 100 to 109 for
	/// job and creation details, and 200 to 206 for storage-wide settings. PAGENUMBER is 0 even
	/// though it is listed among the 200s.
	/// </summary>
	public const int LL_STGSYS_OPTION_BOXTYPE			= 201;
	public const int LL_STGSYS_OPTION_PAGENUMBER		= 0;
	public const int LL_STGSYS_OPTION_UNITS				= 203;
	public const int LL_STGSYS_OPTION_PRINTERCOUNT		= 204;
	public const int LL_STGSYS_OPTION_ISSTORAGE			= 205;
	public const int LL_STGSYS_OPTION_EMFRESOLUTION		= 206;
	/// <summary>
	/// COPIES is 1 and belongs with the block from 0 to 16. It is not part of the 200 block it
	/// follows.
	/// </summary>
	public const int LL_STGSYS_OPTION_COPIES			= 1;
	public const int LL_STGSYS_OPTION_PRN_ORIENTATION			=  2;
	public const int LL_STGSYS_OPTION_PHYSPAGE					=  3;
	public const int LL_STGSYS_OPTION_PRN_PIXELSOFFSET_X		=  4;
	public const int LL_STGSYS_OPTION_PRN_PIXELSOFFSET_Y		=  5;
	public const int LL_STGSYS_OPTION_PRN_PIXELS_X				=  6;
	public const int LL_STGSYS_OPTION_PRN_PIXELS_Y				=  7;
	public const int LL_STGSYS_OPTION_PRN_PIXELSPHYSICAL_X		=  8;
	public const int LL_STGSYS_OPTION_PRN_PIXELSPHYSICAL_Y		=  9;
	public const int LL_STGSYS_OPTION_PRN_PIXELSPERINCH_X		= 10;
	public const int LL_STGSYS_OPTION_PRN_PIXELSPERINCH_Y		= 11;
	public const int LL_STGSYS_OPTION_PRN_INDEX					= 12;
	public const int LL_STGSYS_OPTION_PRN_PAPERTYPE				= 13;
	public const int LL_STGSYS_OPTION_PRN_PAPERSIZE_X			= 14;
	public const int LL_STGSYS_OPTION_PRN_PAPERSIZE_Y			= 15;
	public const int LL_STGSYS_OPTION_PRN_FORCE_PAPERSIZE		= 16;
	//
	public const int LL_STGSYS_OPTION_PROJECTNAME		= 100;
	/// <summary>
	/// The ids from 100 to 109 run without gaps, from project name to creation user.
	/// </summary>
	public const int LL_STGSYS_OPTION_JOBNAME			= 101;
	public const int LL_STGSYS_OPTION_PRTNAME			= 102;
	public const int LL_STGSYS_OPTION_PRTDEVICE			= 103;
	public const int LL_STGSYS_OPTION_PRTPORT			= 104;
	public const int LL_STGSYS_OPTION_USER				= 105;
	public const int LL_STGSYS_OPTION_CREATION			= 106; // file creation date
	public const int LL_STGSYS_OPTION_CREATIONAPP		= 107; // executable that created it
	public const int LL_STGSYS_OPTION_CREATIONDLL		= 108; // DLL version used for creation
	public const int LL_STGSYS_OPTION_CREATIONUSER		= 109; // user identification

	/// <summary>
	/// Print flags 1, 2, 4, 16 and 32 are single bits meant for ORing. The meter flags 16 and 32
	/// lie inside LL_STGSYSPRINTFLAG_METERMASK.
	/// </summary>
	public const int LL_STGSYSPRINTFLAG_FIT					= 1;
	public const int LL_STGSYSPRINTFLAG_STACKEDCOPIES		= 2;
	public const int LL_STGSYSPRINTFLAG_TRYPRINTERCOPIES	= 4;
	public const int LL_STGSYSPRINTFLAG_METER				= 16;
	public const int LL_STGSYSPRINTFLAG_ABORTABLEMETER		= 32;
	/// <summary>
	/// The mask 0x0070 covers bits 0x10, 0x20 and 0x40. For example, (FIT | METER) is 0x11, and
	/// 0x11 &amp; 0x70 gives 0x10.
	/// </summary>
	public const int LL_STGSYSPRINTFLAG_METERMASK			= 0x0070;

	/// <summary>
	/// The value 128 is 0x80, just above the meter mask, so ORing it never changes the meter bits.
	/// </summary>
	public const int LS_PRINTFLAG_USEDEFPRINTERIFNULL		= 128;

	// error values (see cmbtll.h)
	public const int LL_ERR_BAD_JOBHANDLE			= -1;
	/// <summary>
	/// Every error and warning code in this struct is negative. General errors run from -1 to -104
	/// with gaps.
	/// </summary>
	public const int LL_ERR_TASK_ACTIVE				= -2;
	public const int LL_ERR_BAD_OBJECTTYPE			= -3;
	/// <summary>
	/// BAD_OBJECTTYPE and BAD_PROJECTTYPE are both -3, so a returned -3 cannot be told apart
	/// between the two names.
	/// </summary>
	public const int LL_ERR_BAD_PROJECTTYPE			= -3;
	public const int LL_ERR_PRINTING_JOB			= -4;
	public const int LL_ERR_NO_BOX					= -5;
	public const int LL_ERR_ALREADY_PRINTING		= -6;
	public const int LL_ERR_NOT_YET_PRINTING		= -7;
	public const int LL_ERR_NO_PROJECT				= -10;
	public const int LL_ERR_NO_PRINTER				= -11;
	public const int LL_ERR_PRINTING				= -12;
	public const int LL_ERR_NEEDS_VB				= -14;
	public const int LL_ERR_BAD_PRINTER				= -15;
	public const int LL_ERR_NO_PREVIEWMODE			= -16;
	public const int LL_ERR_NO_PREVIEWFILES			= -17;
	public const int LL_ERR_PARAMETER				= -18;
	public const int LL_ERR_BAD_EXPRESSION			= -19;
	public const int LL_ERR_BAD_EXPRMODE			= -20;
	public const int LL_ERR_NO_TABLE				= -21;
	public const int LL_ERR_CFGNOTFOUND				= -22;
	public const int LL_ERR_EXPRESSION				= -23;
	public const int LL_ERR_CFGBADFILE				= -24;
	public const int LL_ERR_BADOBJNAME				= -25;
	public const int LL_ERR_NOOBJECT				= -26;
	public const int LL_ERR_UNKNOWNOBJECT			= -27;
	public const int LL_ERR_NO_TABLEOBJECT			= -28;
	public const int LL_ERR_NO_OBJECT				= -29;
	public const int LL_ERR_NO_TEXTOBJECT			= -30;
	public const int LL_ERR_UNKNOWN					= -31;
	public const int LL_ERR_BAD_MODE				= -32;
	public const int LL_ERR_CFGBADMODE				= -33;
	public const int LL_ERR_ONLYWITHONETABLE		= -34;
	public const int LL_ERR_UNKNOWNVARIABLE			= -35;
	public const int LL_ERR_UNKNOWNFIELD			= -36;
	public const int LL_ERR_UNKNOWNSORTORDER		= -37;
	public const int LL_ERR_NOPRINTERCFG			= -38;
	public const int LL_ERR_SAVEPRINTERCFG			= -39;
	public const int LL_ERR_RESERVED				= -40;
	public const int LL_ERR_NOVALIDPAGES			= -41;
	public const int LL_ERR_NOTINHOSTPRINTERMODE	= -42;
	public const int LL_ERR_NOTFINISHED				= -43;
	public const int LL_ERR_BUFFERTOOSMALL			= -44;
	public const int LL_ERR_BADCODEPAGE				= -45;
	public const int LL_ERR_CANNOTCREATETEMPFILE	= -46;
	public const int LL_ERR_NODESTINATION			= -47;
	public const int LL_ERR_NOCHART					= -48;

	/// <summary>
	/// The general error codes jump from -48 to -56, so -49 to -55 have no names here.
	/// </summary>
	public const int LL_ERR_UNKNOWNPROPERTY			= -56;
	public const int LL_ERR_INVALIDOPERATION		= -57;
	public const int LL_ERR_PROPERTY_ALREADY_DEFINED	= -58;
	public const int LL_ERR_CFGFOUND				= -59;
	public const int LL_ERR_SAVECFG					= -60;


	/// <summary>
	/// Codes from -99 to -104 form their own block, after a gap from -60.
	/// </summary>
	public const int LL_ERR_USER_ABORTED			= -99;
	public const int LL_ERR_BAD_DLLS				= -100;
	public const int LL_ERR_NO_LANG_DLL				= -101;

	public const int LL_ERR_NO_MEMORY				= -102;
	public const int LL_ERR_WIN32ONLY				= -103;
	public const int LL_ERR_EXCEPTION				= -104;






	/// <summary>
	/// The two warnings, -998 and -996, use a separate negative range that does not overlap the
	/// general errors or the storage block from -1000 to -1010.
	/// </summary>
	public const int LL_WRN_REPEAT_DATA				= -998;
	public const int LL_WRN_TABLECHANGE				= -996;



	// LlCharEncodeSpecialChars
	public const int LL_CHAR_TEXTQUOTE		= 0x0001;
	/// <summary>
	/// TEXTQUOTE, PHANTOMSPACE and LOCK use the low codes 1 to 3. The other three special
	/// characters use codes between 0xA4 and 0xF7.
	/// </summary>
	public const int LL_CHAR_PHANTOMSPACE	= 0x0002;
	public const int LL_CHAR_LOCK			= 0x0003;
	public const int LL_CHAR_NEWLINE		= 0x00B6;
	public const int LL_CHAR_EXPRSEP		= 0x00A4;
	public const int LL_CHAR_TAB			= 0x00F7;

	// LlExprPreprocess
	public const int LL_CHAR_EAN128NUL		= 0x00FF;
	/// <summary>
	/// The EAN128 and Code 93 sets reuse the same codes from 0xFB to 0xFF. For example, 0xFE is
	/// both LL_CHAR_EAN128FNC1 and LL_CHAR_CODE93EXDOLLAR, so its meaning depends on the barcode
	/// type it is used with.
	/// </summary>
	public const int LL_CHAR_EAN128FNC1		= 0x00FE;
	public const int LL_CHAR_EAN128FNC2		= 0x00FD;
	public const int LL_CHAR_EAN128FNC3		= 0x00FC;
	public const int LL_CHAR_EAN128FNC4		= 0x00FB;
	public const int LL_CHAR_CODE93NUL		= 0x00FF;
	public const int LL_CHAR_CODE93EXDOLLAR	= 0x00FE;
	public const int LL_CHAR_CODE93EXPERC	= 0x00FD;
	public const int LL_CHAR_CODE93EXSLASH	= 0x00FC;
	public const int LL_CHAR_CODE93EXPLUS	= 0x00FB;

	// parameter flags for LlDlgExpression
	public const int LL_DLGEXPR_VAREXTBTN_ENABLE	= 1;
	/// <summary>
	/// The two expression dialog flags are bits 1 and 2 and can be combined to 3.
	/// </summary>
	public const int LL_DLGEXPR_VAREXTBTN_DOMODAL	= 2;

	// LLX Extension Types for LlEnumLlxAdd
	public const int LL_LLX_EXTENSIONTYPE_EXPORT		= 1;
	/// <summary>
	/// The extension types 1 to 4 are an enumeration.
	/// </summary>
	public const int LL_LLX_EXTENSIONTYPE_BARCODE		= 2;
	public const int LL_LLX_EXTENSIONTYPE_OBJECT		= 3;
	public const int LL_LLX_EXTENSIONTYPE_WIZARD		= 4;

	// dwReserved parameter for declarechartrow
	public const int LL_DECLARECHARTROW_FOR_OBJECTS = 0x00000001;
	/// <summary>
	/// The chart row flags 1 and 2 are separate bits for the reserved parameter.
	/// </summary>
	public const int LL_DECLARECHARTROW_FOR_TABLEFIELDS = 0x00000002;

	// nObjectType parameter for 1005 "get chart object count"
	public const int LL_GETCHARTOBJECTCOUNT_CHARTOBJECTS			= 0x00000001;
	/// <summary>
	/// The chart object count kinds are enumerated values. CHARTCOLUMNS is 3, which equals 1 | 2,
	/// but it is a separate choice and not a combination of the other two.
	/// </summary>
	public const int LL_GETCHARTOBJECTCOUNT_CHARTOBJECTS_BEFORE_TABLE = 0x00000002;
	public const int LL_GETCHARTOBJECTCOUNT_CHARTCOLUMNS			= 0x00000003;

	// LsRtfGetTextMode/LsRtfSetTextMode
	public const int LL_RTFTEXTMODE_RTF				= 0;
	/// <summary>
	/// The RTF text modes 0 to 3 form an enumeration.
	/// </summary>
	public const int LL_RTFTEXTMODE_PLAIN			= 1;
	public const int LL_RTFTEXTMODE_EVALUATED		= 2;
	public const int LL_RTFTEXTMODE_RAW				= 3;

	/// <summary>
	/// The UI style option is id 99, and the three values that follow it, 0 to 2, are its settings
	/// rather than option ids.
	/// </summary>
	public const int LL_OPTION_UISTYLE							= 99;
	/// <summary>
	/// These style values overlap option ids 0 to 2, so they only have meaning as the value of
	/// option 99.
	/// </summary>
	public const int LL_OPTION_UISTYLE_STANDARD					= 0;
	public const int LL_OPTION_UISTYLE_OFFICEXP					= 1;
	public const int LL_OPTION_UISTYLE_OFFICE2003				= 2;
	public const int LL_OPTION_NOFILEVERSIONUPGRADEWARNING		= 100;
	public const int LL_OPTION_NOPRINTJOBSUPERVISION			= 106;
	public const int LL_OPTION_PROHIBIT_USERINTERACTION			= 109;
	public const int LL_OPTION_ESC_CLOSES_PREVIEW				= 102;




	// Viewer ActiveX control constants
	public const int WM_EXITSIZEMOVE						= 0x0232;
	/// <summary>
	/// WM_USER (0x0400) is the Windows base for private window messages, so each viewer control
	/// message below is that base plus an offset. For example, SET_NTFYCALLBACK is 0x0400 + 43 =
	/// 0x042B.
	/// </summary>
	public const int WM_USER								= 0x0400;
	public const int LS_VIEWERCONTROL_SET_NTFYCALLBACK		= WM_USER + 43;
	/// <summary>
	/// The NTFY and QUEST codes 1, 6, 8, 9 and 12 are not offset from WM_USER. They are
	/// notification codes, not window message ids.
	/// </summary>
	public const int LS_VIEWERCONTROL_NTFY_TOOLBARUPDATE	= 6;
	public const int LS_VIEWERCONTROL_NTFY_PAGELOADED		= 1;
	public const int LS_VIEWERCONTROL_NTFY_BTNPRESSED		= 8;
	public const int LS_VIEWERCONTROL_QUEST_BTNSTATE		= 9;
	public const int LS_VIEWERCONTROL_NTFY_DOWNLOADFINISHED	= 12;
	/// <summary>
	/// QUERY_ENDSESSION is written as the literal 0x0408, which equals WM_USER + 8.
	/// </summary>
	public const int LS_VIEWERCONTROL_QUERY_ENDSESSION		= 0x0408;
	/// <summary>
	/// The offsets from WM_USER are listed out of order: 5, 14, 12, 6, 9, 10 and so on. Each
	/// message is identified by its offset, not by where it appears.
	/// </summary>
	public const int LS_VIEWERCONTROL_SET_FILENAME			= WM_USER + 5;
	public const int LS_VIEWERCONTROL_SET_ZOOM_TWICE		= WM_USER + 14;
	public const int LS_VIEWERCONTROL_POP_ZOOM				= WM_USER + 12;
	public const int LS_VIEWERCONTROL_SET_OPTION			= WM_USER + 6;
	public const int LS_VIEWERCONTROL_GET_ZOOM				= WM_USER + 9;
	public const int LS_VIEWERCONTROL_SET_ZOOM				= WM_USER + 10;
	public const int LS_VIEWERCONTROL_RESET_ZOOM			= WM_USER + 13;
	public const int LS_VIEWERCONTROL_PRINT_CURRENT			= WM_USER + 31;
	public const int LS_VIEWERCONTROL_PRINT_ALL				= WM_USER + 32;
	public const int LS_VIEWERCONTROL_SET_PAGE				= WM_USER + 20;
	public const int LS_VIEWERCONTROL_GET_PAGE				= WM_USER + 21;
	public const int LS_VIEWERCONTROL_GET_PAGECOUNT			= WM_USER + 22;
	public const int LS_VIEWERCONTROL_UPDATE_TOOLBAR		= WM_USER + 35;
	public const int LS_VIEWERCONTROL_SAVE_TO_FILE			= WM_USER + 37;
	public const int LS_VIEWERCONTROL_SEND_AS_MAIL			= WM_USER + 39;
	public const int LS_VIEWERCONTROL_SET_OPTIONSTR			= WM_USER + 40;
	public const int LS_VIEWERCONTROL_GET_OPTIONSTR			= WM_USER + 41;
	public const int LS_VIEWERCONTROL_GET_OPTIONSTRLEN		= WM_USER + 42;
	public const int LS_VIEWERCONTROL_GET_TOOLBARBUTTONSTATE= WM_USER + 45;
	public const int LS_VIEWERCONTROL_SET_THEATERMODE		= WM_USER + 49;
	public const int LS_VIEWERCONTROL_GET_FILENAME			= WM_USER + 55;

	/// <summary>
	/// The viewer option ids 2 to 20 are numbered independently of the integer option ids earlier
	/// in this struct.
	/// </summary>
	public const int LS_OPTION_SAVEASFILEPATH				= 8;
	public const int LS_OPTION_TOOLBAR						= 2;
	public const int LS_OPTION_NAVIGATIONBAR				= 20;
	public const int LS_OPTION_BGCOLOR						= 10;
	public const int LS_OPTION_LANGUAGE						= 12;
	public const int LS_OPTION_SHOW_UNPRINTABLE_AREA		= 18;

	/// <summary>
	/// Preview command ids run from 100 to 126, skipping 106, 107, 109 to 111 and 123.
	/// </summary>
	public const int IDM_PRV_ZOOMMUL2						= 100;
	public const int IDM_PRV_ZOOMPREV						= 101;
	public const int IDM_PRV_FIRST							= 102;
	public const int IDM_PRV_LAST							= 103;
	public const int IDM_PRV_PREVIOUS						= 104;
	public const int IDM_PRV_NEXT							= 105;
	public const int IDM_PRV_DEFAULT						= 108;
	public const int IDM_PRV_PRINTONE						= 112;
	public const int IDM_PRV_PRINTALL						= 113;
	public const int IDM_PRV_FILEEXIT						= 114;
	public const int IDM_PRV_SENDTO							= 115;
	public const int IDM_PRV_SAVEAS							= 116;
	public const int IDM_PRV_FAX							= 117;
	public const int IDM_PRV_SEARCH							= 118;
	public const int IDM_PRV_SEARCH_NEXT					= 119;
	public const int IDM_PRV_SEARCH_PREV					= 120;
	public const int IDM_PRV_SEARCH_STR						= 121;
	public const int IDM_PRV_SEARCH_CB						= 122;
	public const int IDM_PRV_SETPAGENUMBER					= 124;
	public const int IDM_PRV_SETZOOM						= 125;
	public const int IDM_PRV_PRESENTATIONMODE				= 126;



	// Parameter Flags
	public const int LL_PARAMETERFLAG_PUBLIC		= 0;
	/// <summary>
	/// SAVEDEFAULT is 65536, or 0x10000. It sits below the three high bits used by the private,
	/// value and local flags, so it combines with them.
	/// </summary>
	public const int LL_PARAMETERFLAG_SAVEDEFAULT	= 65536;
	/// <summary>
	/// Each pair here sets a zero default against a single bit: public vs private, formula vs
	/// value, global vs local. To test for public, check that the PRIVATE bit is clear; ANDing with
	/// the zero PUBLIC constant always gives 0.
	/// </summary>
	public const int LL_PARAMETERFLAG_PRIVATE		= 0x40000000;

	public const int LL_PARAMETERFLAG_FORMULA		= 0;
	/// <summary>
	/// The pairs can be combined freely. For example, PRIVATE | VALUE | LOCAL gives 0x40000000 |
	/// 0x20000000 | 0x10000000 = 0x70000000.
	/// </summary>
	public const int LL_PARAMETERFLAG_VALUE			= 0x20000000;

	public const int LL_PARAMETERFLAG_GLOBAL		= 0x0000;
	/// <summary>
	/// LOCAL is bit 0x10000000, separate from the other two pair bits, so none of the three pairs
	/// interfere with each other.
	/// </summary>
	public const int LL_PARAMETERFLAG_LOCAL			= 0x10000000;

	/// <summary>
	/// The parameter types 0 to 2 are an enumeration, not flags.
	/// </summary>
	public const int LL_PARAMETERTYPE_USER			= 0;
	public const int LL_PARAMETERTYPE_FAX			= 1;
	public const int LL_PARAMETERTYPE_MAIL			= 2;


	// project open flags
	public const int LL_PRJOPEN_EM_IGNORE_FORMULAERRORS		= 0x08000000;

	// constants
	public const string NullValue = "(NULL)";
	/// <summary>
	/// Both strings are compile-time constants. Like the integers, they are copied into calling
	/// assemblies, so changing them needs those assemblies to be rebuilt.
	/// </summary>
	public const string PreviewControlForDesignerPreview = "LLDesignerPreview";


} // struct LlConst

} // namespace evrilix.ListLabel14
