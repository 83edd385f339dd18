using System;
using System.Text;
using System.Collections;
using System.Runtime.InteropServices;
using System.ComponentModel;
using System.Security;
using System.Windows.Forms;
using System.Drawing.Printing;
using System.Runtime.ConstrainedExecution;

namespace evrilix.ListLabel14
{
    /// <summary>
    /// Since most LL functions return an int status value, this class checks for errors through exception handling. Also interprets fatal stgsys errors.
    /// </summary>
    [SuppressUnmanagedCodeSecurityAttribute]
    public sealed class LlCore : IDisposable
    {
        #region Private Instance Fields
        /// <summary>
        /// -1 means no open job; Dispose checks it and LlJobClose sets it back.
        /// </summary>
        private int m_hJob = -1;
        private bool m_bDisposed = false;
        /// <summary>
        /// Capacity in characters of most string buffers: 16 * 1024 = 16384.
        /// </summary>
        private const int m_BufferSize = 16 * 1024;
        /// <summary>
        /// True from a successful LlPrintStart or LlPrintWithBoxStart until any LlPrintEnd; read
        /// through IsPrinting.
        /// </summary>
        private bool m_bPrintingActive;
        /// <summary>
        /// Defaults to the user's temp folder; LlPreviewSetTempPath replaces it, and the print
        /// worker hands it to Print.
        /// </summary>
        internal string TempPath = System.IO.Path.GetTempPath();
        /// <summary>
        /// Per-job caches of the Is*Used answers keyed by name, lower-cased when names are
        /// case-insensitive; cleared on every print start.
        /// </summary>
        private Hashtable m_UsedFieldsCache = new Hashtable();
        private Hashtable m_UsedChartFieldsCache = new Hashtable();
        private Hashtable m_UsedVariablesCache = new Hashtable();
        /// <summary>
        /// Non-empty only while a pending print has loaded m_UsedIdentifiers.
        /// </summary>
        private string m_FileNamePendingPrint = string.Empty;
        private ListLabel m_Parent;
        /// <summary>
        /// Identifier list from LlGetUsedIdentifiers; may be null until FileNamePendingPrint is
        /// first set to a non-empty name.
        /// </summary>
        private ArrayList m_UsedIdentifiers;
        /// <summary>
        /// Zero means no parent window; GetActiveWindow then falls back to the active window.
        /// </summary>
        IntPtr parentHandle;
        #endregion

        #region Public Properties
        /// <summary>
        /// Handle to the parent control.
        /// </summary>
        public IntPtr ParentHandle
        {
            get { return this.parentHandle; }
            set { this.parentHandle = value; }
        }
        #endregion

        #region Internal Properties
        /// <summary>
        /// Stores the name of the file which is pending for printing so that not only the variable names from XTrace can be optimized, but also field names (XTrace doesn't return them). This member is only set in the special case of when printing with prevent multi-printing
        /// </summary>
        internal string FileNamePendingPrint
        {
            get { return m_FileNamePendingPrint; }
            set
            {
                // The name is stored before the load, so after a failed load the name stays set
                // while the list is empty.
                m_FileNamePendingPrint = value;
                // Null or empty clears the list but leaves it null if it was never loaded; the
                // Is*Used methods read the list only while the name is non-empty.
                if (value == null || value.Length == 0)
                {
                    if (m_UsedIdentifiers != null)
                        m_UsedIdentifiers.Clear();
                }
                else
                {
                    try
                    {
                        // Any failure is swallowed. Once the name is non-empty, m_UsedIdentifiers
                        // is never null, so the Count checks in the Is*Used methods hold and an
                        // empty list sends them on to the engine.
                        m_UsedIdentifiers = LlGetUsedIdentifiers(value);
                    }
                    catch
                    {
                        if (m_UsedIdentifiers != null)
                            m_UsedIdentifiers.Clear();
                        else
                            m_UsedIdentifiers = new ArrayList();
                    }
                }
            }
        }
        #endregion


        #region PInvoke

        /// <summary>
        /// Retrieves the window handle of the active (IE foreground) window.
        /// </summary>
        /// <returns></returns>
        [DllImport("user32", EntryPoint = "GetActiveWindow", ExactSpelling = true)]
        internal static extern IntPtr _GetActiveWindow();

        /// <summary>
        /// Retrieves the parent handle if it is set, or the active (IE foreground) window.
        /// </summary>
        /// <returns></returns>
        internal IntPtr GetActiveWindow()
        {
            // ParentHandle wins when non-zero; otherwise the active window of the calling thread
            // is used.
            return this.ParentHandle != IntPtr.Zero ? ParentHandle : _GetActiveWindow();
        }

        /// <summary>
        /// Gets and sets the floating point control word, optionally hiding numeric precision exception conditions. It is recommended that you call this before registering the DLL and after any call that may be causing an unwanted FpuException remaining in a pending state adversely affecting subsequent operations.
        /// </summary>
        /// <param name="n"></param>
        /// <param name="mask"></param>
        /// <returns>The return value is the new control word. Only USE_AFFINE mode (available only with _chmod387) is not supported.</returns>
        [DllImport("msvcrt.dll", EntryPoint = "_controlfp", CallingConvention = CallingConvention.Cdecl, ExactSpelling = true)]
        private static extern int controlfp(int n, int mask);

        /// <summary>
        /// Defines how OS errors are handled
        /// </summary>
        /// <param name="uMode"></param>
        /// <returns></returns>
        [DllImport("kernel32.dll", EntryPoint = "SetErrorMode")]
        static extern ErrorModes SetErrorMode(ErrorModes uMode);

        // Error handling flags that can be set by SetErrorMode
        [Flags]
        enum ErrorModes : uint
        {
            /// <summary>
            /// Only SEM_NOOPENFILEERRORBOX is used in this file.
            /// </summary>
            SYSTEM_DEFAULT = 0x0,
            SEM_FAILCRITICALERRORS = 0x0001,
            SEM_NOALIGNMENTFAULTEXCEPT = 0x0004,
            SEM_NOGPFAULTERRORBOX = 0x0002,
            SEM_NOOPENFILEERRORBOX = 0x8000
        }

        /// <summary>
        /// Ensures that LL loads its module dlls that silently determine the application type. Called before loading cmll14.dll to make sure that LL loads the correct type (e.g. if an ASP.NET application is using the Userlabel.access() function, ocllo14.llx would be loaded instead of ocllw14.llx.
        /// </summary>
        private void PreloadLibraries()
        {
            // Reads the control word without changing it (mask 0); it is restored at the end, so
            // loading the modules leaves the floating-point state as it was.
            int savedControlWord = controlfp(0, 0);
            // Keeps a missing module from raising a system dialog; LoadLibrary then returns 0 and
            // the handle stays 0.
            ErrorModes previousErrorMode = SetErrorMode(ErrorModes.SEM_NOOPENFILEERRORBOX);

            // Each module is loaded at most once per instance; a handle of 0 means not loaded.
            if (xlDLLHandle == 0)
                xlDLLHandle = LoadLibrary("cmll14xl.dll");
            if (ocDLLHandle == 0)
                ocDLLHandle = LoadLibrary("cmll14oc.llx");
            if (pwDLLHandle == 0)
                pwDLLHandle = LoadLibrary("cmll14pw.llx");
            if (bcDLLHandle == 0)
                bcDLLHandle = LoadLibrary("cmll14bc.llx");
            if (htDLLHandle == 0)
                htDLLHandle = LoadLibrary("cmll14ht.llx");

            // The previous mode is put back, so the setting covers only these loads.
            SetErrorMode(previousErrorMode);
            // Restores the saved control word under the given mask.
            controlfp(savedControlWord, 1048575);
        }

        /// <summary>
        /// Module handles of this instance; 0 until LoadLibrary succeeds.
        /// </summary>
        int xlDLLHandle;
        int ocDLLHandle;
        int pwDLLHandle;
        int bcDLLHandle;
        int htDLLHandle;


        #region cull.def functions

        /// <summary>
        /// Returns a job handle or an error code in the same int.
        /// </summary>
        [DllImport("cull14.dll", EntryPoint = "LlJobOpen", ExactSpelling = true, CharSet = CharSet.Unicode)]
        private static extern int _LlJobOpen(int nLanguage);
        [DllImport("cull14.dll", EntryPoint = "LlJobOpenLCID", ExactSpelling = true, CharSet = CharSet.Unicode)]
        private static extern int _LlJobOpenLCID(int nLCID);
        [DllImport("cull14.dll", EntryPoint = "LlJobClose", ExactSpelling = true, CharSet = CharSet.Unicode)]
        private static extern void _LlJobClose(int hLlJob);
        [DllImport("cull14.dll", EntryPoint = "LlSetDebug", ExactSpelling = true, CharSet = CharSet.Unicode)]
        private static extern void _LlSetDebug(int nOnOff);
        [DllImport("cull14.dll", EntryPoint = "LlGetVersion", ExactSpelling = true, CharSet = CharSet.Unicode)]
        private static extern int _LlGetVersion(int nCmd);
        /// <summary>
        /// Without ExactSpelling the marshaller may also look for a W-suffixed export.
        /// </summary>
        [DllImport("cull14.dll", EntryPoint = "LlSetNotificationCallback", CharSet = CharSet.Unicode)]
        private static extern int _LlSetNotificationCallback(int hLlJob, LlCallbackHandler callback);
        [DllImport("cull14.dll", EntryPoint = "LlDefineFieldW", ExactSpelling = true, CharSet = CharSet.Unicode)]
        private static extern int _LlDefineField(int hLlJob, string VarName, string Contents);
        [DllImport("cull14.dll", EntryPoint = "LlDefineFieldExtW", ExactSpelling = true, CharSet = CharSet.Unicode)]
        private static extern int _LlDefineFieldExt(int hLlJob, string VarName, string Contents, int lPara, int lpPtr);
        [DllImport("cull14.dll", EntryPoint = "LlDefineFieldExtHandleW", ExactSpelling = true, CharSet = CharSet.Unicode)]
        private static extern int _LlDefineFieldExtHandle(int hLlJob, string VarName, IntPtr hContents, int lPara, int lpPtr);
        [DllImport("cull14.dll", EntryPoint = "LlDefineFieldStart", ExactSpelling = true, CharSet = CharSet.Unicode)]
        private static extern void _LlDefineFieldStart(int hLlJob);

        [DllImport("cull14.dll", EntryPoint = "LlDefineVariableW", ExactSpelling = true, CharSet = CharSet.Unicode)]
        private static extern int _LlDefineVariable(int hLlJob, string VarName, string Contents);
        [DllImport("cull14.dll", EntryPoint = "LlDefineVariableExtW", ExactSpelling = true, CharSet = CharSet.Unicode)]
        private static extern int _LlDefineVariableExt(int hLlJob, string VarName, string Contents, int lPara, int lpPtr);
        [DllImport("cull14.dll", EntryPoint = "LlDefineVariableExtHandleW", ExactSpelling = true, CharSet = CharSet.Unicode)]
        private static extern int _LlDefineVariableExtHandle(int hLlJob, string VarName, IntPtr hContents, int lPara, int lpPtr);
        [DllImport("cull14.dll", EntryPoint = "LlDefineVariableStart", ExactSpelling = true, CharSet = CharSet.Unicode)]
        private static extern void _LlDefineVariableStart(int hLlJob);
        [DllImport("cull14.dll", EntryPoint = "LlDefineSumVariableW", ExactSpelling = true, CharSet = CharSet.Unicode)]
        private static extern int _LlDefineSumVariable(int hLlJob, string VarName, string Contents);

        //View
        [DllImport("cull14.dll", EntryPoint = "LlDefineLayoutW", ExactSpelling = true, CharSet = CharSet.Unicode)]
        private static extern int _LlDefineLayout(int hLlJob, IntPtr hWnd, string pszTitle, int nObjType, string pszObjName);

        //Designer
        [DllImport("cull14.dll", EntryPoint = "LlDlgEditLineW", ExactSpelling = true, CharSet = CharSet.Unicode)]
        private static extern int _LlDlgEditLine(int hLlJob, IntPtr hWnd, string lpBuf, int nBufSize);
        /// <summary>
        /// bTable is marshalled as a 4-byte Win32 BOOL; the StringBuilder carries text both in and
        /// out.
        /// </summary>
        [DllImport("cull14.dll", EntryPoint = "LlDlgEditLineExW", ExactSpelling = true, CharSet = CharSet.Unicode)]
        private static extern int _LlDlgEditLineEx(int hLlJob, IntPtr hWnd, StringBuilder pszBuffer, int nBufSize, int nParaTypes, string pszTitle, [MarshalAs(UnmanagedType.Bool)] bool bTable, int pvReserved);

        //Preview
        [DllImport("cull14.dll", EntryPoint = "LlPreviewSetTempPathW", ExactSpelling = true, CharSet = CharSet.Unicode)]
        private static extern int _LlPreviewSetTempPath(int hLlJob, string pszPath);
        [DllImport("cull14.dll", EntryPoint = "LlPreviewDeleteFilesW", ExactSpelling = true, CharSet = CharSet.Unicode)]
        private static extern int _LlPreviewDeleteFiles(int hLlJob, string pszObjName, string pszPath);
        [DllImport("cull14.dll", EntryPoint = "LlPreviewDisplayW", ExactSpelling = true, CharSet = CharSet.Unicode)]
        private static extern int _LlPreviewDisplay(int hLlJob, string pszObjName, string pszPath, IntPtr Wnd);
        [DllImport("cull14.dll", EntryPoint = "LlPreviewDisplayExW", ExactSpelling = true, CharSet = CharSet.Unicode)]
        private static extern int _LlPreviewDisplayEx(int hLlJob, string pszObjName, string pszPath, IntPtr Wnd, int nOptions, int pOptions);

        //Print
        [DllImport("cull14.dll", EntryPoint = "LlPrint", ExactSpelling = true, CharSet = CharSet.Unicode)]
        private static extern int _LlPrint(int hLlJob);
        [DllImport("cull14.dll", EntryPoint = "LlPrintAbort", ExactSpelling = true, CharSet = CharSet.Unicode)]
        private static extern int _LlPrintAbort(int hLlJob);
        /// <summary>
        /// The bool return uses default marshalling, a 4-byte Win32 BOOL.
        /// </summary>
        [DllImport("cull14.dll", EntryPoint = "LlPrintCheckLineFit", ExactSpelling = true, CharSet = CharSet.Unicode)]
        private static extern bool _LlPrintCheckLineFit(int hLlJob);
        [DllImport("cull14.dll", EntryPoint = "LlPrintEnd", ExactSpelling = true, CharSet = CharSet.Unicode)]
        private static extern int _LlPrintEnd(int hLlJob, int nPages);
        [DllImport("cull14.dll", EntryPoint = "LlPrintFields", ExactSpelling = true, CharSet = CharSet.Unicode)]
        private static extern int _LlPrintFields(int hLlJob);
        [DllImport("cull14.dll", EntryPoint = "LlPrintFieldsEnd", ExactSpelling = true, CharSet = CharSet.Unicode)]
        private static extern int _LlPrintFieldsEnd(int hLlJob);
        [DllImport("cull14.dll", EntryPoint = "LlPrintGetCurrentPage", ExactSpelling = true, CharSet = CharSet.Unicode)]
        private static extern int _LlPrintGetCurrentPage(int hLlJob);
        [DllImport("cull14.dll", EntryPoint = "LlPrintGetItemsPerPage", ExactSpelling = true, CharSet = CharSet.Unicode)]
        private static extern int _LlPrintGetItemsPerPage(int hLlJob);
        [DllImport("cull14.dll", EntryPoint = "LlPrintGetItemsPerTable", ExactSpelling = true, CharSet = CharSet.Unicode)]
        private static extern int _LlPrintGetItemsPerTable(int hLlJob);
        [DllImport("cull14.dll", EntryPoint = "LlPrintGetRemainingItemsPerTableW", ExactSpelling = true, CharSet = CharSet.Unicode)]
        private static extern int _LlPrintGetRemainingItemsPerTable(int hLlJob, string pszField);
        [DllImport("cull14.dll", EntryPoint = "LlPrintGetOption", ExactSpelling = true, CharSet = CharSet.Unicode)]
        private static extern int _LlPrintGetOption(int hLlJob, int nIndex);
        [DllImport("cull14.dll", EntryPoint = "LlPrintGetPrinterInfoW", ExactSpelling = true, CharSet = CharSet.Unicode)]
        private static extern int _LlPrintGetPrinterInfo(int hLlJob, StringBuilder pszPrn, int nPrnLen, StringBuilder pszPort, int nPortLen);
        [DllImport("cull14.dll", EntryPoint = "LlPrintOptionsDialogW", ExactSpelling = true, CharSet = CharSet.Unicode)]
        private static extern int _LlPrintOptionsDialog(int hLlJob, IntPtr hWnd, string pszText);
        [DllImport("cull14.dll", EntryPoint = "LlPrintSelectOffsetEx", ExactSpelling = true, CharSet = CharSet.Unicode)]
        private static extern int _LlPrintSelectOffsetEx(int hLlJob, IntPtr hWnd);
        [DllImport("cull14.dll", EntryPoint = "LlPrintSetBoxTextW", ExactSpelling = true, CharSet = CharSet.Unicode)]
        private static extern int _LlPrintSetBoxText(int hLlJob, string szText, int nPercentage);
        [DllImport("cull14.dll", EntryPoint = "LlPrintSetOption", ExactSpelling = true, CharSet = CharSet.Unicode)]
        private static extern int _LlPrintSetOption(int hLlJob, int nIndex, int nValue);
        [DllImport("cull14.dll", EntryPoint = "LlPrintUpdateBox", ExactSpelling = true, CharSet = CharSet.Unicode)]
        private static extern int _LlPrintUpdateBox(int hLlJob);

        [DllImport("cull14.dll", EntryPoint = "LlPrintStartW", ExactSpelling = true, CharSet = CharSet.Unicode)]
        private static extern int _LlPrintStart(int hLlJob, int nObjType, string pszObjName, int nPrintOptions, int dummy);
        [DllImport("cull14.dll", EntryPoint = "LlPrintWithBoxStartW", ExactSpelling = true, CharSet = CharSet.Unicode)]
        private static extern int _LlPrintWithBoxStart(int hLlJob, int nObjType, string pszObjName, int nPrintOptions, int nBoxType, IntPtr hWnd, string pszTitle);

        [DllImport("cull14.dll", EntryPoint = "LlPrinterSetupW", ExactSpelling = true, CharSet = CharSet.Unicode)]
        private static extern int _LlPrinterSetup(int hLlJob, IntPtr hWnd, int nObjType, string pszObjName);
        [DllImport("cull14.dll", EntryPoint = "LlSelectFileDlgTitleExW", ExactSpelling = true, CharSet = CharSet.Unicode)]
        private static extern int _LlSelectFileDlgTitleEx(int hLlJob, IntPtr hWnd, string pszTitle, int nObjType, StringBuilder pszObjName, int nBufSize, int pReserved);
        [DllImport("cull14.dll", EntryPoint = "LlSetDlgboxMode", ExactSpelling = true, CharSet = CharSet.Unicode)]
        private static extern void _LlSetDlgboxMode(int nMode);
        [DllImport("cull14.dll", EntryPoint = "LlGetDlgboxMode", ExactSpelling = true, CharSet = CharSet.Unicode)]
        private static extern int _LlGetDlgboxMode();

        [DllImport("cull14.dll", EntryPoint = "LlExprParseW", ExactSpelling = true, CharSet = CharSet.Unicode)]
        private static extern int _LlExprParse(int hLlJob, string lpExprText, [MarshalAs(UnmanagedType.Bool)] bool bIncludeFields);
        [DllImport("cull14.dll", EntryPoint = "LlExprType", ExactSpelling = true, CharSet = CharSet.Unicode)]
        private static extern int _LlExprType(int hLlJob, int lpExpr);
        [DllImport("cull14.dll", EntryPoint = "LlExprErrorW", ExactSpelling = true, CharSet = CharSet.Unicode)]
        private static extern void _LlExprError(int hLlJob, StringBuilder pszBuf, int nBufSize);
        [DllImport("cull14.dll", EntryPoint = "LlExprFree", ExactSpelling = true, CharSet = CharSet.Unicode)]
        private static extern void _LlExprFree(int hLlJob, int lpExpr);
        [DllImport("cull14.dll", EntryPoint = "LlExprEvaluateW", ExactSpelling = true, CharSet = CharSet.Unicode)]
        private static extern int _LlExprEvaluate(int hLlJob, int lpExpr, StringBuilder pszBuf, int nBufSize);
        /// <summary>
        /// pVar is marshalled as a VARIANT, so the result arrives as its boxed .NET equivalent.
        /// </summary>
        [DllImport("cull14.dll", EntryPoint = "LlExprEvaluateVar", ExactSpelling = true, CharSet = CharSet.Unicode)]
        private static extern int _LlExprEvaluateVar(int hLlJob, int lpExpr, ref object pVar, int Reserved);

        /// <summary>
        /// nValue is pointer-sized, so the same entry point takes both int options and pointer
        /// options such as LLXInterface.
        /// </summary>
        [DllImport("cull14.dll", EntryPoint = "LlSetOption", ExactSpelling = true, CharSet = CharSet.Unicode)]
        private static extern int _LlSetOption(int hLlJob, int nMode, IntPtr nValue);
        [DllImport("cull14.dll", EntryPoint = "LlGetOption", ExactSpelling = true, CharSet = CharSet.Unicode)]
        private static extern int _LlGetOption(int hLlJob, int nMode);
        [DllImport("cull14.dll", EntryPoint = "LlSetOptionStringW", ExactSpelling = true, CharSet = CharSet.Unicode)]
        private static extern int _LlSetOptionString(int hLlJob, int nIndex, string pszBuffer);
        [DllImport("cull14.dll", EntryPoint = "LlGetOptionStringW", ExactSpelling = true, CharSet = CharSet.Unicode)]
        private static extern int _LlGetOptionString(int hLlJob, int nIndex, StringBuilder pszBuffer, int nBufSize);
        [DllImport("cull14.dll", EntryPoint = "LlPrintSetOptionStringW", ExactSpelling = true, CharSet = CharSet.Unicode)]
        private static extern int _LlPrintSetOptionString(int hLlJob, int nIndex, string pszBuffer);
        [DllImport("cull14.dll", EntryPoint = "LlPrintGetOptionStringW", ExactSpelling = true, CharSet = CharSet.Unicode)]
        private static extern int _LlPrintGetOptionString(int hLlJob, int nIndex, StringBuilder pszBuffer, int nBufSize);
        [DllImport("cull14.dll", EntryPoint = "LlDesignerProhibitAction", ExactSpelling = true, CharSet = CharSet.Unicode)]
        private static extern int _LlDesignerProhibitAction(int hLlJob, int nMenuID);
        [DllImport("cull14.dll", EntryPoint = "LlDesignerProhibitFunctionW", ExactSpelling = true, CharSet = CharSet.Unicode)]
        private static extern int _LlDesignerProhibitFunction(int hLlJob, string pszFunction);
        [DllImport("cull14.dll", EntryPoint = "LlPrintEnableObjectW", ExactSpelling = true, CharSet = CharSet.Unicode)]
        private static extern int _LlPrintEnableObject(int hLlJob, string pszObjectName, [MarshalAs(UnmanagedType.Bool)] bool bEnable);
        [DllImport("cull14.dll", EntryPoint = "LlSetFileExtensionsW", ExactSpelling = true, CharSet = CharSet.Unicode)]
        private static extern int _LlSetFileExtensions(int hLlJob, int nObjType, string pszObjectExt, string pszPrinterExt, string pszSketchExt);
        [DllImport("cull14.dll", EntryPoint = "LlPrintIsVariableUsedW", ExactSpelling = true, CharSet = CharSet.Unicode)]
        private static extern int _LlPrintIsVariableUsed(int hLlJob, string VarName);
        [DllImport("cull14.dll", EntryPoint = "LlPrintIsFieldUsedW", ExactSpelling = true, CharSet = CharSet.Unicode)]
        private static extern int _LlPrintIsFieldUsed(int hLlJob, string pszFieldName);
        [DllImport("cull14.dll", EntryPoint = "LlPrintOptionsDialogTitleW", ExactSpelling = true, CharSet = CharSet.Unicode)]
        private static extern int _LlPrintOptionsDialogTitle(int hLlJob, IntPtr hWnd, string pszTitle, string pszText);
        [DllImport("cull14.dll", EntryPoint = "LlSetPrinterToDefaultW", ExactSpelling = true, CharSet = CharSet.Unicode)]
        private static extern int _LlSetPrinterToDefault(int hLlJob, int nObjType, string pszObjName);
        [DllImport("cull14.dll", EntryPoint = "LlDefineSortOrderStart", ExactSpelling = true, CharSet = CharSet.Unicode)]
        private static extern int _LlDefineSortOrderStart(int hLlJob);
        [DllImport("cull14.dll", EntryPoint = "LlDefineSortOrderW", ExactSpelling = true, CharSet = CharSet.Unicode)]
        private static extern int _LlDefineSortOrder(int hLlJob, string pszIdentifier, string pszText);
        [DllImport("cull14.dll", EntryPoint = "LlPrintGetSortOrderW", ExactSpelling = true, CharSet = CharSet.Unicode)]
        private static extern int _LlPrintGetSortOrder(int hLlJob, StringBuilder pszBuffer, int nBufSize);
        /// <summary>
        /// Takes no job handle.
        /// </summary>
        [DllImport("cull14.dll", EntryPoint = "LlAddCtlSupportW", ExactSpelling = true, CharSet = CharSet.Unicode)]
        private static extern int _LlAddCtlSupport(IntPtr hWnd, int nFlags, string pszInifile);
        [DllImport("cull14.dll", EntryPoint = "LlPrintGetFilterExpressionW", ExactSpelling = true, CharSet = CharSet.Unicode)]
        private static extern int _LlPrintGetFilterExpression(int hLlJob, StringBuilder pszBuffer, int nBufSize);
        [DllImport("cull14.dll", EntryPoint = "LlPrintWillMatchFilter", ExactSpelling = true, CharSet = CharSet.Unicode)]
        private static extern int _LlPrintWillMatchFilter(int hLlJob);
        [DllImport("cull14.dll", EntryPoint = "LlPrintDidMatchFilter", ExactSpelling = true, CharSet = CharSet.Unicode)]
        private static extern int _LlPrintDidMatchFilter(int hLlJob);
        [DllImport("cull14.dll", EntryPoint = "LlGetFieldContentsW", ExactSpelling = true, CharSet = CharSet.Unicode)]
        private static extern int _LlGetFieldContents(int hLlJob, string pszName, StringBuilder pszBuffer, int nBufSize);

        [DllImport("cull14.dll", EntryPoint = "LlGetVariableContentsW", ExactSpelling = true, CharSet = CharSet.Unicode)]
        private static extern int _LlGetVariableContents(int hLlJob, string pszName, StringBuilder pszBuffer, int nBufSize);
        [DllImport("cull14.dll", EntryPoint = "LlGetSumVariableContentsW", ExactSpelling = true, CharSet = CharSet.Unicode)]
        private static extern int _LlGetSumVariableContents(int hLlJob, string pszName, StringBuilder pszBuffer, int nBufSize);
        [DllImport("cull14.dll", EntryPoint = "LlGetUserVariableContentsW", ExactSpelling = true, CharSet = CharSet.Unicode)]
        private static extern int _LlGetUserVariableContents(int hLlJob, string pszName, StringBuilder pszBuffer, int nBufSize);
        [DllImport("cull14.dll", EntryPoint = "LlGetVariableTypeW", ExactSpelling = true, CharSet = CharSet.Unicode)]
        private static extern int _LlGetVariableType(int hLlJob, string pszName);
        [DllImport("cull14.dll", EntryPoint = "LlGetFieldTypeW", ExactSpelling = true, CharSet = CharSet.Unicode)]
        private static extern int _LlGetFieldType(int hLlJob, string pszName);
        [DllImport("cull14.dll", EntryPoint = "LlPrintGetColumnInfoW", ExactSpelling = true, CharSet = CharSet.Unicode)]
        private static extern int _LlPrintGetColumnInfo(int hLlJob, string pszObjectName, int nCol, LlColumn pCol);
        [DllImport("cull14.dll", EntryPoint = "LlSetPrinterDefaultsDirW", ExactSpelling = true, CharSet = CharSet.Unicode)]
        private static extern int _LlSetPrinterDefaultsDir(int hLlJob, string pszDir);
        [DllImport("cull14.dll", EntryPoint = "LlCreateSketchW", ExactSpelling = true, CharSet = CharSet.Unicode)]
        private static extern int _LlCreateSketch(int hLlJob, int nObjType, string lpszObjName);
        [DllImport("cull14.dll", EntryPoint = "LlViewerProhibitAction", ExactSpelling = true, CharSet = CharSet.Unicode)]
        private static extern int _LlViewerProhibitAction(int hLlJob, int nMenuID);
        [DllImport("cull14.dll", EntryPoint = "LlPrintCopyPrinterConfigurationW", ExactSpelling = true, CharSet = CharSet.Unicode)]
        private static extern int _LlPrintCopyPrinterConfiguration(int hLlJob, string lpszFilename, int nFunction);

        #endregion

        #region culs.dl functions

        /// <summary>
        /// Returns a storage handle or an error code.
        /// </summary>
        [DllImport("culs14.dll", EntryPoint = "LlStgsysStorageOpenW", ExactSpelling = true, CharSet = CharSet.Unicode)]
        private static extern int _LlStgsysStorageOpen(string lpszFilename, string pszTempPath, [MarshalAs(UnmanagedType.Bool)] bool bReadOnly, [MarshalAs(UnmanagedType.Bool)] bool bOneJobTranslation);
        [DllImport("culs14.dll", EntryPoint = "LlStgsysStorageClose", ExactSpelling = true, CharSet = CharSet.Unicode)]
        private static extern void _LlStgsysStorageClose(int hStg);
        /// <summary>
        /// The wrapper passes no reference DC and no area; bPhysicalPage uses default BOOL
        /// marshalling.
        /// </summary>
        [DllImport("culs14.dll", EntryPoint = "LlStgsysStorageCreateW", ExactSpelling = true, CharSet = CharSet.Unicode)]
        private static extern int _LlStgsysStorageCreate(string lpszFilename, string pszTempPath, IntPtr hRefDC, int prcArea, bool bPhysicalPage);
        [DllImport("culs14.dll", EntryPoint = "LlStgsysGetAPIVersion", ExactSpelling = true, CharSet = CharSet.Unicode)]
        private static extern int _LlStgsysGetAPIVersion(int hStg);
        [DllImport("culs14.dll", EntryPoint = "LlStgsysGetFileVersion", ExactSpelling = true, CharSet = CharSet.Unicode)]
        private static extern int _LlStgsysGetFileVersion(int hStg);
        [DllImport("culs14.dll", EntryPoint = "LlStgsysGetFilenameW", ExactSpelling = true, CharSet = CharSet.Unicode)]
        private static extern int _LlStgsysGetFilename(int hStg, int nJob, int nFile, StringBuilder pszBuffer, int nBufSize);
        [DllImport("culs14.dll", EntryPoint = "LlStgsysGetJobCount", ExactSpelling = true, CharSet = CharSet.Unicode)]
        private static extern int _LlStgsysGetJobCount(int hStg);
        [DllImport("culs14.dll", EntryPoint = "LlStgsysSetJob", ExactSpelling = true, CharSet = CharSet.Unicode)]
        private static extern int _LlStgsysSetJob(int hStg, int nJob);
        [DllImport("culs14.dll", EntryPoint = "LlStgsysGetPageCount", ExactSpelling = true, CharSet = CharSet.Unicode)]
        private static extern int _LlStgsysGetPageCount(int hStg);
        [DllImport("culs14.dll", EntryPoint = "LlStgsysGetJobOptionValue", ExactSpelling = true, CharSet = CharSet.Unicode)]
        private static extern int _LlStgsysGetJobOptionValue(int hStg, int nOption);
        [DllImport("culs14.dll", EntryPoint = "LlStgsysGetPageOptionValue", ExactSpelling = true, CharSet = CharSet.Unicode)]
        private static extern int _LlStgsysGetPageOptionValue(int hStg, int nPageIndex, int nOption);
        [DllImport("culs14.dll", EntryPoint = "LlStgsysGetPageOptionStringW", ExactSpelling = true, CharSet = CharSet.Unicode)]
        private static extern int _LlStgsysGetPageOptionString(int hStg, int nPageIndex, int nOption, StringBuilder pszBuffer, int nBufSize);
        [DllImport("culs14.dll", EntryPoint = "LlStgsysSetPageOptionStringW", ExactSpelling = true, CharSet = CharSet.Unicode)]
        private static extern int _LlStgsysSetPageOptionString(int hStg, int nPageIndex, int nOption, string pszBuffer);
        //Overload for merging all pages of the second storage into one new page
        [DllImport("culs14.dll", EntryPoint = "LlStgsysAppend", ExactSpelling = true, CharSet = CharSet.Unicode)]
        private static extern int _LlStgsysAppend(int hStg, int hStgToAppend);
        [DllImport("culs14.dll", EntryPoint = "LlStgsysDeleteJob", ExactSpelling = true, CharSet = CharSet.Unicode)]
        private static extern int _LlStgsysDeleteJob(int hStg, int nJobIndex);
        [DllImport("culs14.dll", EntryPoint = "LlStgsysDeletePage", ExactSpelling = true, CharSet = CharSet.Unicode)]
        private static extern int _LlStgsysDeletePage(int hStg, int nPageIndex);
        [DllImport("culs14.dll", EntryPoint = "LlStgsysGetPageMetafile", ExactSpelling = true, CharSet = CharSet.Unicode)]
        private static extern int _LlStgsysGetPageMetafile(int hStg, int nPageIndex);
        [DllImport("culs14.dll", EntryPoint = "LlStgsysGetPageMetafile16", ExactSpelling = true, CharSet = CharSet.Unicode)]
        private static extern int _LlStgsysGetPageMetafile16(int hStg, int nPageIndex);
        [DllImport("culs14.dll", EntryPoint = "LlStgsysDestroyMetafile", ExactSpelling = true, CharSet = CharSet.Unicode)]
        private static extern int _LlStgsysDestroyMetafile(int hMF);
        [DllImport("culs14.dll", EntryPoint = "LlStgsysDrawPage", ExactSpelling = true, CharSet = CharSet.Unicode)]
        private static extern int _LlStgsysDrawPage(int hStg, IntPtr hDC, int hPrnDC, [MarshalAs(UnmanagedType.Bool)] bool bAskPrinter, IntPtr pRC, int nPageIndex, [MarshalAs(UnmanagedType.Bool)] bool bFit, int pReserved);
        [DllImport("culs14.dll", EntryPoint = "LlStgsysGetLastError", ExactSpelling = true, CharSet = CharSet.Unicode)]
        private static extern int _LlStgsysGetLastError(int hStg);
        [DllImport("culs14.dll", EntryPoint = "LlStgsysDeleteFiles", ExactSpelling = true, CharSet = CharSet.Unicode)]
        private static extern int _LlStgsysDeleteFiles(int hStg);
        [DllImport("culs14.dll", EntryPoint = "LlStgsysPrintW", ExactSpelling = true, CharSet = CharSet.Unicode)]
        private static extern int _LlStgsysPrint(int hStg, string pszPrinterName1, string pszPrinterName2, int nStartPageIndex, int nEndPageIndex, int nCopies, int nFlags, string pszMessage, IntPtr hWndParent);
        [DllImport("culs14.dll", EntryPoint = "LlStgsysStoragePrintW", ExactSpelling = true, CharSet = CharSet.Unicode)]
        private static extern int _LlStgsysStoragePrint(string lpszFilename, string pszTempPath, string pszPrinterName1, string pszPrinterName2, int nStartPageIndex, int nEndPageIndex, int nCopies, int nFlags, string pszMessage, IntPtr hWndParent);
        [DllImport("culs14.dll", EntryPoint = "LlStgsysConvertW", ExactSpelling = true, CharSet = CharSet.Unicode)]
        private static extern int _LlStgsysConvert(int hStg, string pszDestFilename, string pszFormat);

        #endregion

        #region culs.dl functions

        [DllImport("culs14.dll", EntryPoint = "LsMailConfigurationDialogW", ExactSpelling = true, CharSet = CharSet.Unicode)]
        private static extern int _LsMailConfigurationDialog(IntPtr hWnd, string pszSubkey, int nFlags, int nLanguage);

        [DllImport("culs14.dll", EntryPoint = "LsMailJobOpen", ExactSpelling = true, CharSet = CharSet.Unicode)]
        private static extern int _LsMailJobOpen(int nLanguage);
        [DllImport("culs14.dll", EntryPoint = "LsMailJobClose", ExactSpelling = true, CharSet = CharSet.Unicode)]
        private static extern int _LsMailJobClose(int hMailJob);
        [DllImport("culs14.dll", EntryPoint = "LsMailSetOptionStringW", ExactSpelling = true, CharSet = CharSet.Unicode)]
        private static extern int _LsMailSetOptionString(int hMailJob, string pszOption, string pszValue);
        [DllImport("culs14.dll", EntryPoint = "LsMailSendFile", ExactSpelling = true, CharSet = CharSet.Unicode)]
        private static extern int _LsMailSendFile(int hMailJob, IntPtr hWnd);

        #endregion


        //Debug
        [DllImport("culs14.dll", EntryPoint = "LsSetDebug", ExactSpelling = true, CharSet = CharSet.Unicode)]
        private static extern int _LsSetDebug(int nEnable);
        [DllImport("cull14.dll", EntryPoint = "LlDebugOutputW", ExactSpelling = true, CharSet = CharSet.Unicode)]
        private static extern void _LlDebugOutput(int nIndent, string pszText);

        //Enumerating
        [DllImport("cull14.dll", EntryPoint = "LlEnumGetFirstVar", ExactSpelling = true, CharSet = CharSet.Unicode)]
        private static extern int _LlEnumGetFirstVar(int hLlJob, int nFlags);
        [DllImport("cull14.dll", EntryPoint = "LlEnumGetFirstField", ExactSpelling = true, CharSet = CharSet.Unicode)]
        private static extern int _LlEnumGetFirstField(int hLlJob, int nFlags);
        [DllImport("cull14.dll", EntryPoint = "LlEnumGetNextEntry", ExactSpelling = true, CharSet = CharSet.Unicode)]
        private static extern int _LlEnumGetNextEntry(int hLlJob, int nPos, int nFlags);
        [DllImport("cull14.dll", EntryPoint = "LlEnumGetEntryW", ExactSpelling = true, CharSet = CharSet.Unicode)]
        private static extern int _LlEnumGetEntry(int hLlJob, int nPos, StringBuilder pszNameBuf, int nNameBufSize, StringBuilder pszContBuf, int nContBufSize, ref int pHandle, ref int pType);
        [DllImport("cull14.dll", EntryPoint = "LlPrintResetObjectStates", ExactSpelling = true, CharSet = CharSet.Unicode)]
        private static extern int _LlPrintResetObjectStates(int hLlJob);
        [DllImport("cull14.dll", EntryPoint = "LlXSetParameterW", ExactSpelling = true, CharSet = CharSet.Unicode)]
        private static extern int _LlXSetParameter(int hLlJob, int nExtensionType, string pszExtensionName, string pszKey, string pszValue);
        [DllImport("cull14.dll", EntryPoint = "LlXGetParameterW", ExactSpelling = true, CharSet = CharSet.Unicode)]
        private static extern int _LlXGetParameter(int hLlJob, int nExtensionType, string pszExtensionName, string pszKey, StringBuilder pszBuffer, int nBufSize);
        [DllImport("cull14.dll", EntryPoint = "LlPrintResetProjectState", ExactSpelling = true, CharSet = CharSet.Unicode)]
        private static extern int _LlPrintResetProjectState(int hJob);

        //Chart-related functions
        [DllImport("cull14.dll", EntryPoint = "LlDefineChartFieldStart", ExactSpelling = true, CharSet = CharSet.Unicode)]
        private static extern void _LlDefineChartFieldStart(int hLlJob);
        [DllImport("cull14.dll", EntryPoint = "LlDefineChartFieldExtW", ExactSpelling = true, CharSet = CharSet.Unicode)]
        private static extern int _LlDefineChartFieldExt(int hLlJob, string VarName, string pszContents, int lPara, int lpPtr);
        [DllImport("cull14.dll", EntryPoint = "LlPrintDeclareChartRow", ExactSpelling = true, CharSet = CharSet.Unicode)]
        private static extern int _LlPrintDeclareChartRow(int hLlJob, int nFlags);
        [DllImport("cull14.dll", EntryPoint = "LlPrintGetChartObjectCount", ExactSpelling = true, CharSet = CharSet.Unicode)]
        private static extern int _LlPrintGetChartObjectCount(int hLlJob, int nType);
        [DllImport("cull14.dll", EntryPoint = "LlPrintIsChartFieldUsedW", ExactSpelling = true, CharSet = CharSet.Unicode)]
        private static extern int _LlPrintIsChartFieldUsed(int hLlJob, string pszFieldName);
        [DllImport("cull14.dll", EntryPoint = "LlGetChartFieldContentsW", ExactSpelling = true, CharSet = CharSet.Unicode)]
        private static extern int _LlGetChartFieldContents(int hLlJob, string pszName, StringBuilder pszBuffer, int nBufSize);
        [DllImport("cull14.dll", EntryPoint = "LlEnumGetFirstChartField", ExactSpelling = true, CharSet = CharSet.Unicode)]
        private static extern int _LlEnumGetFirstChartField(int hLlJob, int flags);
        /// <summary>
        /// No ExactSpelling here either.
        /// </summary>
        [DllImport("cull14.dll", EntryPoint = "LlSetPrinterInPrinterFile", CharSet = CharSet.Unicode)]
        private static extern int _LlSetPrinterInPrinterFile(int hLlJob, int nObjType, string pszObjName, int nPrinter, string pszPrinter, IntPtr pDevMode);

        //RTF
        [DllImport("cull14.dll", EntryPoint = "LlRTFCreateObject", ExactSpelling = true, CharSet = CharSet.Unicode)]
        private static extern int _LlRTFCreateObject(int hLlJob);
        [DllImport("cull14.dll", EntryPoint = "LlRTFDeleteObject", ExactSpelling = true, CharSet = CharSet.Unicode)]
        private static extern int _LlRTFDeleteObject(int hLlJob, int hRTF);
        [DllImport("cull14.dll", EntryPoint = "LlRTFSetTextW", ExactSpelling = true, CharSet = CharSet.Unicode)]
        private static extern int _LlRTFSetText(int hLlJob, int hRTF, string sText);
        [DllImport("cull14.dll", EntryPoint = "LlRTFGetTextLength", ExactSpelling = true, CharSet = CharSet.Unicode)]
        private static extern int _LlRTFGetTextLength(int hLlJob, int hRTF, int nFlags);
        [DllImport("cull14.dll", EntryPoint = "LlRTFGetTextW", ExactSpelling = true, CharSet = CharSet.Unicode)]
        private static extern int _LlRTFGetText(int hLlJob, int hRTF, int nFlags, StringBuilder pszBuffer, int nBufSize);
        [DllImport("cull14.dll", EntryPoint = "LlRTFEditObject", ExactSpelling = true, CharSet = CharSet.Unicode)]
        private static extern int _LlRTFEditObject(int hLlJob, int hRTF, IntPtr hWnd, IntPtr hDC, int nProjectType, [MarshalAs(UnmanagedType.Bool)] bool bModal);
        [DllImport("cull14.dll", EntryPoint = "LlRTFCopyToClipboard", ExactSpelling = true, CharSet = CharSet.Unicode)]
        private static extern int _LlRTFCopyToClipboard(int hLlJob, int hRTF);
        [DllImport("cull14.dll", EntryPoint = "LlRTFDisplay", ExactSpelling = true, CharSet = CharSet.Unicode)]
        private static extern int _LlRTFDisplay(int hLlJob, int hRTF, IntPtr hDC, IntPtr pRC, [MarshalAs(UnmanagedType.Bool)] bool bRestart, IntPtr pnState);
        /// <summary>
        /// Resolved from cmll14.dll, unlike the other RTF functions.
        /// </summary>
        [DllImport("cmll14.dll", EntryPoint = "LlRTFEditorProhibitAction", ExactSpelling = true, CharSet = CharSet.Unicode)]
        private static extern int _LlRTFEditorProhibitAction(int hLlJob, int hRTF, int nControlID);

        //Cross tab
        [DllImport("cull14.dll", EntryPoint = "LlPrintGetRemainingSpacePerTableW", ExactSpelling = true, CharSet = CharSet.Unicode)]
        private static extern int _LlPrintGetRemainingSpacePerTable(int hLlJob, string sFieldName, int nDimension);

        //Project-Parameter functions
        [DllImport("cull14.dll", EntryPoint = "LlSetDefaultProjectParameterW", ExactSpelling = true, CharSet = CharSet.Unicode)]
        private static extern int _LlSetDefaultProjectParameter(int hLlJob, string sParameter, string sValue, int nFlags);
        [DllImport("cull14.dll", EntryPoint = "LlGetDefaultProjectParameterW", ExactSpelling = true, CharSet = CharSet.Unicode)]
        private static extern int _LlGetDefaultProjectParameter(int hLlJob, string sParameter, StringBuilder pszBuffer, int nBufSize, ref int pnFlags);
        [DllImport("cull14.dll", EntryPoint = "LlPrintSetProjectParameterW", ExactSpelling = true, CharSet = CharSet.Unicode)]
        private static extern int _LlPrintSetProjectParameter(int hLlJob, string sParameter, string sValue, int nFlags);
        [DllImport("cull14.dll", EntryPoint = "LlPrintGetProjectParameterW", ExactSpelling = true, CharSet = CharSet.Unicode)]
        private static extern int _LlPrintGetProjectParameter(int hLlJob, string sParameter, int bEvaluated, StringBuilder pszBuffer, int nBufSize, int pnFlags);

        //Data binding
        [DllImport("cull14.dll", EntryPoint = "LlDbAddTableW", ExactSpelling = true, CharSet = CharSet.Unicode)]
        private static extern int _LlDbAddTable(int hLlJob, string pszTableID, string pszDisplayName);
        [DllImport("cull14.dll", EntryPoint = "LlDbAddTableRelationW", ExactSpelling = true, CharSet = CharSet.Unicode)]
        private static extern int _LlDbAddTableRelation(int hLlJob, string pszTableID, string pszParentTableID, string pszRelationID, string pszRelationDisplayName);
        [DllImport("cull14.dll", EntryPoint = "LlDbAddTableSortOrderW", ExactSpelling = true, CharSet = CharSet.Unicode)]
        private static extern int _LlDbAddTableSortOrder(int hLlJob, string pszTableID, string pszSortOrderID, string pszSortOrderDisplayName);
        [DllImport("cull14.dll", EntryPoint = "LlDbSetMasterTableW", ExactSpelling = true, CharSet = CharSet.Unicode)]
        private static extern int _LlDbSetMasterTable(int hLlJob, string pszTableID);

        //Access
        [DllImport("cull14.dll", EntryPoint = "LlPrintDbGetCurrentTableW", ExactSpelling = true, CharSet = CharSet.Unicode)]
        private static extern int _LlPrintDbGetCurrentTable(int hLlJob, StringBuilder pszTableID, int nTableIDLength, [MarshalAs(UnmanagedType.Bool)] bool bCompletePath);
        [DllImport("cull14.dll", EntryPoint = "LlPrintDbGetCurrentTableRelationW", ExactSpelling = true, CharSet = CharSet.Unicode)]
        private static extern int _LlPrintDbGetCurrentTableRelation(int hLlJob, StringBuilder pszRelationID, int nRelationIDLength);
        [DllImport("cull14.dll", EntryPoint = "LlPrintDbGetCurrentTableSortOrderW", ExactSpelling = true, CharSet = CharSet.Unicode)]
        private static extern int _LlPrintDbGetCurrentTableSortOrder(int hLlJob, StringBuilder pszSortOrderID, int nSortOrderIDLength);
        [DllImport("cull14.dll", EntryPoint = "LlPrintDbGetRootTableCount", ExactSpelling = true, CharSet = CharSet.Unicode)]
        private static extern int _LlPrintDbGetRootTableCount(int hLlJob);

        //Optimize
        [DllImport("cull14.dll", EntryPoint = "LlGetUsedIdentifiersW", ExactSpelling = true, CharSet = CharSet.Unicode)]
        private static extern int _LlGetUsedIdentifiers(int hLlJob, string pszProjectName, StringBuilder pszBuffer, int nBufSize);

        //Security
        [DllImport("cull14.dll", EntryPoint = "LlDesignerProhibitEditingObjectW", ExactSpelling = true, CharSet = CharSet.Unicode)]
        private static extern int _LlDesignerProhibitEditingObject(int hLlJob, string pszObject);

        //Virtual Project Loading
        [DllImport("cull14.dll", EntryPoint = "LlProjectOpenW", ExactSpelling = true, CharSet = CharSet.Unicode)]
        private static extern int _LlProjectOpen(int hLlJob, int nObjType, string pszProjectName, int nFlags);
        [DllImport("cull14.dll", EntryPoint = "LlProjectSaveW", ExactSpelling = true, CharSet = CharSet.Unicode)]
        private static extern int _LlProjectSave(int hLlJob, string pszProjectName);
        [DllImport("cull14.dll", EntryPoint = "LlProjectClose", ExactSpelling = true, CharSet = CharSet.Unicode)]
        private static extern int _LlProjectClose(int hLlJob);

        //DOM
        [DllImport("cull14.dll", EntryPoint = "LlDomGetProject", ExactSpelling = true, CharSet = CharSet.Unicode)]
        private static extern int _LlDomGetProject(int hLlJob, ref int hDomObj);
        [DllImport("cull14.dll", EntryPoint = "LlDomGetPropertyW", ExactSpelling = true, CharSet = CharSet.Unicode)]
        private static extern int _LlDomGetProperty(int hDomObj, string pszName, StringBuilder pszBuffer, int nBufferSize);
        [DllImport("cull14.dll", EntryPoint = "LlDomSetPropertyW", ExactSpelling = true, CharSet = CharSet.Unicode)]
        private static extern int _LlDomSetProperty(int hDomObj, string pszName, string pszValue);
        [DllImport("cull14.dll", EntryPoint = "LlDomGetObjectW", ExactSpelling = true, CharSet = CharSet.Unicode)]
        private static extern int _LlDomGetObject(int hDomObj, string pszName, ref int hDomSubObj);
        [DllImport("cull14.dll", EntryPoint = "LlDomGetSubobjectCount", ExactSpelling = true, CharSet = CharSet.Unicode)]
        private static extern int _LlDomGetSubObjectCount(int hDomObj, ref int nCount);
        [DllImport("cull14.dll", EntryPoint = "LlDomGetSubobject", ExactSpelling = true, CharSet = CharSet.Unicode)]
        private static extern int _LlDomGetSubObject(int hDomObj, int nPosition, ref int hDomSubObj);
        [DllImport("cull14.dll", EntryPoint = "LlDomCreateSubobjectW", ExactSpelling = true, CharSet = CharSet.Unicode)]
        private static extern int _LlDomCreateSubObject(int hDomObj, int nPosition, string pszType, ref int hDomSubObj);
        [DllImport("cull14.dll", EntryPoint = "LlDomDeleteSubobject", ExactSpelling = true, CharSet = CharSet.Unicode)]
        private static extern int _LlDomDeleteSubObject(int hDomObj, int nPosition);

        //Custom Preview Control
        [DllImport("cull14.dll", EntryPoint = "LlAssociatePreviewControl", ExactSpelling = true, CharSet = CharSet.Unicode)]
        private static extern int _LlAssociatePreviewControl(int hLlJob, IntPtr hWndControl, int nFlags);
        /// <summary>
        /// Takes no job handle; it only maps a code to text.
        /// </summary>
        [DllImport("cull14.dll", EntryPoint = "LlGetErrortextW", ExactSpelling = true, CharSet = CharSet.Unicode)]
        private static extern int _LlGetErrortext(int nIndex, StringBuilder pszBuffer, int nBufSize);

        //Custom ActionBar Support
        [DllImport("cull14.dll", EntryPoint = "LlDesignerInvokeAction", ExactSpelling = true)]
        private static extern int _LlDesignerInvokeAction(int hLlJob, int menuId);
        [DllImport("cull14.dll", EntryPoint = "LlDesignerRefreshWorkspace", ExactSpelling = true)]
        private static extern int _LlDesignerRefreshWorkspace(int hLlJob);

        //Workspace Wrapper Support
        [DllImport("cull14.dll", EntryPoint = "LlDesignerFileOpenW", ExactSpelling = true, CharSet = CharSet.Unicode)]
        private static extern int _LlDesignerFileOpen(int hLlJob, string pszFilename, int nFlags);
        [DllImport("cull14.dll", EntryPoint = "LlDesignerFileSaveW", ExactSpelling = true, CharSet = CharSet.Unicode)]
        private static extern int _LlDesignerFileSave(int hLlJob, int nFlags);
        [DllImport("cull14.dll", EntryPoint = "LlDesignerAddActionW", ExactSpelling = true, CharSet = CharSet.Unicode)]
        private static extern int _LlDesignerAddAction(int hLlJob, int nID, int nFlags, string pszMenuText, string pszMenuHierarchy, string pszTooltipText, int nIcon, int lpPtr);
        [DllImport("cull14.dll", EntryPoint = "LlDesignerSetOptionStringW", ExactSpelling = true, CharSet = CharSet.Unicode)]
        private static extern int _LlDesignerSetOptionString(int hLlJob, int nIndex, string pszBuffer);
        [DllImport("cull14.dll", EntryPoint = "LlDesignerGetOptionStringW", ExactSpelling = true, CharSet = CharSet.Unicode)]
        private static extern int _LlDesignerGetOptionString(int hLlJob, int nIndex, StringBuilder pszBuffer, int nBufSize);

        //Hostsuite Helper Functions
        [DllImport("cull14.dll", EntryPoint = "LlGetProjectParameterW", ExactSpelling = true, CharSet = CharSet.Unicode)]
        private static extern int _LlGetProjectParameter(int hLlJob, string pszProjectName, string pszParameter, StringBuilder pszBuffer, int nBufSize);
        /// <summary>
        /// bWithCompression uses default BOOL marshalling.
        /// </summary>
        [DllImport("cull14.dll", EntryPoint = "LlConvertBLOBToStringW", ExactSpelling = true, CharSet = CharSet.Unicode)]
        private static extern int _LlConvertBLOBToString(IntPtr pBytes, int nBytes, StringBuilder pszBuffer, int nBufSize, bool bWithCompression);

        //String/HGLOBAL Conversion
        [DllImport("cull14.dll", EntryPoint = "LlConvertStringToHGLOBALW", ExactSpelling = true, CharSet = CharSet.Unicode)]
        internal static extern int LlConvertStringToHGlobal(string text, ref IntPtr handle);

        /// <summary>
        /// Returns the module handle as an int; 0 on failure, which PreloadLibraries reads as not
        /// loaded.
        /// </summary>
        [DllImport("kernel32.dll", EntryPoint = "LoadLibrary", CharSet = CharSet.Ansi)]
        private static extern int LoadLibrary(string lpFileName);
        [DllImport("kernel32.dll", EntryPoint = "FreeLibrary", CharSet = CharSet.Ansi)]
        private static extern void FreeLibrary(int handle);

        /// <summary>
        /// Returns a pointer into the block; every lock here is paired with GlobalUnlock.
        /// </summary>
        [DllImport("kernel32.DLL", EntryPoint = "GlobalLock")]
        internal static extern IntPtr GlobalLock(
            IntPtr hGlobal);	// handle to global memory object

        [DllImport("kernel32.DLL", EntryPoint = "GlobalUnlock")]
        internal static extern bool GlobalUnlock(
            IntPtr hGlobal); // handle to global memory object

        /// <summary>
        /// Frees the device-mode handle from PrinterSettings.GetHdevmode.
        /// </summary>
        [DllImport("kernel32.DLL", EntryPoint = "GlobalFree")]
        internal static extern int GlobalFree(
            IntPtr hGlobal	// handle to global memory object
            );

        [DllImport("kernel32.dll", EntryPoint = "GlobalSize")]
        internal static extern int GlobalSize(IntPtr hMem);

        #endregion

        #region Constructor
        /// <summary>
        /// Initializes a new instance of the LlCore class without any connection to a ListLabel component or job handle.
        /// </summary>
        public LlCore()
        {
            // Loads the helper modules before any engine call. No job is opened, so m_hJob stays
            // -1 until LlJobOpen; m_Parent stays null, and the Is*Used, LlDb* and
            // LlGetUsedIdentifiers methods dereference it.
            PreloadLibraries();
        }

        /// <summary>
        /// Initializes a new instance of the LlCore class without any connection to an existing LL job handle. A new LL job will be opened.
        /// </summary>
        /// <param name="parent"> A ListLabel component</param>
        public LlCore(ListLabel parent)
        {
            this.m_Parent = parent;
            // Keeps the parent used by the designer, data-binding and Is*Used methods.
            PreloadLibraries();
        }

        /// <summary>
        /// Copy constructor. Creates a new print job with copied settings.
        /// </summary>
        /// <param name="coreToClone"></param>
        internal LlCore(LlCore coreToClone)
        {
            this.m_Parent = coreToClone.m_Parent;

            // The new job gets its own handle and uses the parent's current language, not the
            // cloned job's.
            LlJobOpen((int)m_Parent.Language);

            //Copy some important settings - only these apply to printing
            LlSetOption(LlOption.MaxRtfVersion, coreToClone.LlGetOption(LlOption.MaxRtfVersion));
            LlSetOption(LlOption.Units, coreToClone.LlGetOption(LlOption.Units));
            // Licensing info and project password come from the parent component, not from the
            // cloned job.
            LlSetOptionString(LlOptionString.LicensingInfo, this.m_Parent.LicensingInfo);
            LlSetOptionString(LlOptionString.ProjectPassword, this.m_Parent.ProjectPassword);
            LlSetOption(LlOption.HelpAvailable, coreToClone.LlGetOption(LlOption.HelpAvailable));
            LlSetOption(LlOption.AutoMultiPage, coreToClone.LlGetOption(LlOption.AutoMultiPage));
            LlSetOption(LlOption.SpaceOptimization, coreToClone.LlGetOption(LlOption.SpaceOptimization));
            LlSetOption(LlOption.VarsCaseSensitive, coreToClone.LlGetOption(LlOption.VarsCaseSensitive));
            LlSetOption(LlOption.XlatVarnames, coreToClone.LlGetOption(LlOption.XlatVarnames));
            LlSetOption(LlOption.NoPrintJobSupervision, coreToClone.LlGetOption(LlOption.NoPrintJobSupervision));
            LlSetOption(LlOption.SetCreationInfo, coreToClone.LlGetOption(LlOption.SetCreationInfo));
            LlSetOption(LlOption.AddVarsToFields, coreToClone.LlGetOption(LlOption.AddVarsToFields));
            LlSetOption(LlOption.ConvertCRLF, coreToClone.LlGetOption(LlOption.ConvertCRLF));
            LlSetOption(LlOption.DelayTableHeader, coreToClone.LlGetOption(LlOption.DelayTableHeader));
            LlSetOption(LlOption.EmfResolution, coreToClone.LlGetOption(LlOption.EmfResolution));
            LlSetOption(LlOption.MultipleTableLines, coreToClone.LlGetOption(LlOption.MultipleTableLines));
            LlSetOption(LlOption.NewExpressions, coreToClone.LlGetOption(LlOption.NewExpressions));
            LlSetOption(LlOption.NoNoTableCheck, coreToClone.LlGetOption(LlOption.NoNoTableCheck));
            LlSetOption(LlOption.NoParameterCheck, coreToClone.LlGetOption(LlOption.NoParameterCheck));
            LlSetOption(LlOption.OpenFileDialog_Explorer, coreToClone.LlGetOption(LlOption.OpenFileDialog_Explorer));
            LlSetOption(LlOption.SortVariables, coreToClone.LlGetOption(LlOption.SortVariables));
            LlSetOption(LlOption.StorageSystem, coreToClone.LlGetOption(LlOption.StorageSystem));
            LlSetOption(LlOption.SupportPagebreak, coreToClone.LlGetOption(LlOption.SupportPagebreak));
            LlSetOption(LlOption.TableColoring, coreToClone.LlGetOption(LlOption.TableColoring));
            LlSetOption(LlOption.UseBarcodeSizes, coreToClone.LlGetOption(LlOption.UseBarcodeSizes));
            LlSetOption(LlOption.UseHostprinter, coreToClone.LlGetOption(LlOption.UseHostprinter));
            LlSetOption(LlOption.InterCharSpacing, coreToClone.LlGetOption(LlOption.InterCharSpacing));
            LlSetOption(LlOption.IncludeFontDescent, coreToClone.LlGetOption(LlOption.IncludeFontDescent));
            LlSetOption(LlOption.UseChartFields, coreToClone.LlGetOption(LlOption.UseChartFields));
            LlSetOption(LlOption.CompressStorage, coreToClone.LlGetOption(LlOption.CompressStorage));
            LlSetOption(LlOption.Preview_Zoom_Percent, coreToClone.LlGetOption(LlOption.Preview_Zoom_Percent));
            LlSetOption(LlOption.TabStops, coreToClone.LlGetOption(LlOption.TabStops));
            // The new job gets the parent's callback with a mask of int.MaxValue, 0x7FFFFFFF,
            // every bit but the sign bit.
            this.LlSetNotificationCallback(this.m_Parent.GetCallback());
            this.LlSetOption(LlOption.CallbackMask, int.MaxValue);
            // Copied after the callback is registered.
            LlSetOption(LlOption.IncrementalPreview, coreToClone.LlGetOption(LlOption.IncrementalPreview));
        }
        #endregion

        #region Destructor/IDisposable support
        /// <summary>
        /// Don't rely on the destructor being called, because GC isn't deterministic! Only the Dispose() method can be assumed to be called on disposal.
        /// </summary>
        ~LlCore()
        {
            // Passes false, but Dispose(bool) does the same work either way.
            Dispose(false);
        }

        /// <summary>
        /// Implements Dispose pattern to finalize only unmanaged resources if the destructor was called
        /// </summary>
        /// <param name="disposing"></param>
        internal void Dispose(bool disposing)
        {
            // Runs at most once; later calls, and the finalizer after an explicit Dispose, do
            // nothing.
            if (!m_bDisposed)
            {
                // Only a job that is still open is closed.
                if (m_hJob != -1)
                {
                    // the callback points to a method in the parent class, so if it hasn't been reset, there might be a memory hole since the garbage collector believes that its content is still reachable...
                    if (this.m_Parent != null && this.m_Parent.EnableCallbacks)
                        this.LlSetNotificationCallback(null);
                    LlJobClose();
                }

                m_bDisposed = true;
            }
        }

        /// <summary>
        /// Explicit dispose method (implements IDisposable interface)
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            // The job is already closed, so the finalizer need not run.
            GC.SuppressFinalize(this);
        }
        #endregion

        #region Core Methods

        /// <summary>
        ///  Opens a list &amp; label 14 job and initializes some internal data structures. Must be called before any other list &amp; label 14 function.
        /// </summary>
        /// <param name="language">Language</param>
        public void LlJobOpen(int language)
        {
            // A job handle and an error code come back in the same int.
            m_hJob = _LlJobOpen(language);
            // When the requested language has no language DLL, each LlLanguage member is tried in
            // the order Enum.GetNames returns them; the first that opens is kept.
            if (m_hJob == LlConst.LL_ERR_NO_LANG_DLL)
            {
                foreach (string s in Enum.GetNames(typeof(LlLanguage)))
                {
                    language = (int)Enum.Parse(typeof(LlLanguage), s);
                    m_hJob = _LlJobOpen(language);

                    if (m_hJob != LlConst.LL_ERR_NO_LANG_DLL) break;
                }
            }
            // If every language failed, the last LL_ERR_NO_LANG_DLL reaches CheckReturn.
            LLException.CheckReturn(m_hJob);
        }

        /// <summary>
        /// Opens a list &amp; label job and initializes some internal data structures. Must be called before any other list &amp; label function.
        /// </summary>
        /// <param name="LCID">LCID</param>
        public void LlJobOpenLCID(int LCID)
        {
            m_hJob = _LlJobOpenLCID(LCID);
            if (m_hJob == LlConst.LL_ERR_NO_LANG_DLL)
            {
                // Falls back to CMBTLANG_DEFAULT, which may in turn try all languages.
                LlJobOpen(LlConst.CMBTLANG_DEFAULT);
            }
        }

        /// <summary>
        /// Closes the job handle.
        /// </summary>
        public void LlJobClose()
        {
            _LlJobClose(m_hJob);
            // Reset so Dispose will not close the same handle a second time.
            m_hJob = -1;
        }

        /// <summary>
        /// Enables the debugging mode.
        /// </summary>
        /// <param name="onOff">On/Off</param>
        public void LlSetDebug(LlDebug onOff)
        {
            _LlSetDebug((int)onOff);
        }

        /// <summary>
        /// Returns version information.
        /// </summary>
        /// <param name="cmd">Command</param>
        /// <returns>Version</returns>
        public int LlGetVersion(LlVersion cmd)
        {
            return _LlGetVersion((int)cmd);
        }

        /// <summary>
        /// Defines a new field by copying it's contents.
        /// </summary>
        /// <param name="name">Name</param>
        /// <param name="value">Contents</param>
        public void LlDefineField(string name, string value)
        {
            LLException.CheckReturn(_LlDefineField(m_hJob, name, value));
        }

        /// <summary>
        /// Defines a new field.
        /// </summary>
        /// <param name="name">Name</param>
        /// <param name="value">Contents</param>
        /// <param name="lPara">Parameter</param>
        public void LlDefineFieldExt(string name, string value, LlFieldType lPara)
        {
            LLException.CheckReturn(_LlDefineFieldExt(m_hJob, name, value, (int)lPara, 0));
        }

        /// <summary>
        /// Defines a new field. 
        /// </summary>
        /// <param name="name">Name</param>
        /// <param name="value">Contents</param>
        /// <param name="lPara">Type</param>
        public void LlDefineFieldExtHandle(string name, IntPtr value, LlFieldType lPara)
        {
            LLException.CheckReturn(_LlDefineFieldExtHandle(m_hJob, name, value, (int)lPara, 0));
        }

        /// <summary>
        /// Starts the definition of a field list.
        /// </summary>
        public void LlDefineFieldStart()
        {
            _LlDefineFieldStart(m_hJob);
        }

        /// <summary>
        /// Defines a new variable by copying it.
        /// </summary>
        /// <param name="name">Name</param>
        /// <param name="value">Contents</param>
        public void LlDefineVariable(string name, string value)
        {
            LLException.CheckReturn(_LlDefineVariable(m_hJob, name, value));
        }

        /// <summary>
        /// Defines a new variable.
        /// </summary>
        /// <param name="name">Name</param>
        /// <param name="value">Contents</param>
        /// <param name="lPara">Type</param>
        public void LlDefineVariableExt(string name, string value, LlFieldType lPara)
        {
            LLException.CheckReturn(_LlDefineVariableExt(m_hJob, name, value, (int)lPara, 0));
        }

        /// <summary>
        /// Defines a new variable.
        /// </summary>
        /// <param name="name">Name</param>
        /// <param name="value">Contents</param>
        /// <param name="lPara">Type</param>
        public void LlDefineVariableExtHandle(string name, IntPtr value, LlFieldType lPara)
        {
            LLException.CheckReturn(_LlDefineVariableExtHandle(m_hJob, name, value, (int)lPara, 0));
        }

        /// <summary>
        /// Starts the definition of a new variable list.
        /// </summary>
        public void LlDefineVariableStart()
        {
            _LlDefineVariableStart(m_hJob);
        }

        /// <summary>
        /// Defines a new sum variable by copying it.
        /// </summary>
        /// <param name="name">Name</param>
        /// <param name="value">Contents</param>
        public void LlDefineSumVariable(string name, string value)
        {
            LLException.CheckReturn(_LlDefineSumVariable(m_hJob, name, value));
        }

        /// <summary>
        /// Prompts the project file and initializes the specified projecttype in the object specified within. It is not necessarily the file names extension that is decisive as to the projectsfiles type, but rather the content, i.e. every *.lst file can contain alist, address, letter, label, postcard, page or sketch project.
        /// </summary>
        /// <param name="windowHandle">Parent window handle</param>
        /// <param name="title">Title</param>
        /// <param name="projectType">Type</param>
        /// <param name="projectFile">File</param>
        public void LlDefineLayout(IntPtr windowHandle, string title, LlProject projectType, string projectFile)
        {
            // Prepare for special designer mode - associate all functions first to functions of our external designer class
            try
            {
                if (m_Parent != null)
                {
                    // Menu ids are handed out in collection order: the first action gets 10100,
                    // the third 10102.
                    int startID = 10100;
                    foreach (DesignerAction action in m_Parent.DesignerActions)
                    {
                        action.MenuId = startID;
                        action.AddAction(m_Parent);
                        startID++;
                    }

                    // Paired with RemoveLLXBase(true) in the finally block.
                    m_Parent.UpdateLLXBase(true);

                    // Prohibited functions are sent only when the collection has entries; an empty
                    // name goes ahead of the entries.
                    if (m_Parent.DesignerWorkspace.ProhibitedFunctions.Count > 0)
                    {
                        m_Parent.Core.LlDesignerProhibitFunction("");
                        foreach (string thisFunction in m_Parent.DesignerWorkspace.ProhibitedFunctions)
                            m_Parent.Core.LlDesignerProhibitFunction(thisFunction);
                    }

                    // Read-only objects follow the same rule: only when non-empty, empty name
                    // first.
                    if (m_Parent.DesignerWorkspace.ReadOnlyObjects.Count > 0)
                    {
                        m_Parent.Core.LlDesignerProhibitEditingObject("");
                        foreach (string thisObject in m_Parent.DesignerWorkspace.ReadOnlyObjects)
                            m_Parent.Core.LlDesignerProhibitEditingObject(thisObject);
                    }
                }

                // Everything set up above is undone in finally, whether this returns or throws.
                LLException.CheckReturn(_LlDefineLayout(m_hJob, windowHandle, title, (int)projectType, projectFile));
            }
            finally
            {
                if (m_Parent != null)
                {
                    // Runs even when setup or the designer throws, removing the added actions and
                    // the LLX base.
                    m_Parent.Core.LlDesignerAddAction(0, 0, "", "", "", 0, 0);
                    m_Parent.RemoveLLXBase(true);
                }
            }
        }

        /// <summary>
        /// Sets the path which is used for reading and writing the temporary files used for the preview.
        /// </summary>
        /// <param name="path"></param>
        public void LlPreviewSetTempPath(string path)
        {
            // Updated before the engine call, so TempPath holds the new path even if the call
            // fails.
            TempPath = path;
            LLException.CheckReturn(_LlPreviewSetTempPath(m_hJob, path));
        }

        /// <summary>
        /// Deletes temporary files used for the print preview.
        /// </summary>
        /// <param name="projectFile">LL project</param>
        /// <param name="path">Directory for files</param>
        public void LlPreviewDeleteFiles(string projectFile, string path)
        {
            LLException.CheckReturn(_LlPreviewDeleteFiles(m_hJob, projectFile, path));
        }

        /// <summary>
        /// Displays a print preview window showing the project. 
        /// </summary>
        /// <param name="projectFile">LL project</param>
        /// <param name="path">Directory for files</param>
        /// <param name="windowHandle">Parent window</param>
        public void LlPreviewDisplay(string projectFile, string path, IntPtr windowHandle)
        {
            LLException.CheckReturn(_LlPreviewDisplay(m_hJob, projectFile, path, windowHandle));
        }

        /// <summary>
        /// Displays a print preview window showing the project and allows you to alter the visibility / list of toolbar buttons.
        /// </summary>
        /// <param name="projectFile">LL project</param>
        /// <param name="path">Directory for files</param>
        /// <param name="windowHandle">Parent window</param>
        /// <param name="nOptions">Options</param>
        /// <param name="pOptions">Void structure</param>
        public void LlPreviewDisplayEx(string projectFile, string path, IntPtr windowHandle, int nOptions, int pOptions)
        {
            LLException.CheckReturn(_LlPreviewDisplayEx(m_hJob, projectFile, path, windowHandle, nOptions, pOptions));
        }

        /// <summary>
        /// Starts the actual print job using the default print options, provided LlPrintStart( ) was previously called. The default print options control the printers configuration dialog. The default settings for this function do not activate this dialog box by default.
        /// </summary>
        /// <returns>true, if printed successfully or false if the user cancleled the printing via box.
        /// </returns>
        public bool LlPrint()
        {
            // LL_WRN_REPEAT_DATA is the only non-zero code that keeps the job running here.
            int preliminaryRetVal = _LlPrint(m_hJob);

            // if exit code is non-zero, printing process has ended, so we set the m_bPrintingActive = false
            if (preliminaryRetVal != 0 && preliminaryRetVal != LlConst.LL_WRN_REPEAT_DATA && m_bPrintingActive)
                LlPrintEnd(0);

            // Returns false only for LL_WRN_REPEAT_DATA. Any other non-zero code has already ended
            // the job above, so it is closed even if CheckReturn throws.
            return LLException.CheckReturn(preliminaryRetVal) != LlConst.LL_WRN_REPEAT_DATA;
        }

        /// <summary>
        /// Aborts a running LL print job. Please note: LlPrintFields( ) must be called repeatedly for the print cancel dialog to be notified of a cancel command. 
        /// </summary>
        public void LlPrintAbort()
        {
            // The result is ignored, so aborting never raises here.
            _LlPrintAbort(m_hJob);
        }

        /// <summary>
        /// Checks whether a line consisting of at least one field fits on the current, not yet printed page.
        /// </summary>
        /// <returns>Line fits</returns>
        public bool LlPrintCheckLineFit()
        {
            return _LlPrintCheckLineFit(m_hJob);
        }

        /// <summary>
        /// Terminates the actual print job and closes the print parameter dialog if necessary
        /// </summary>
        public void LlPrintEnd()
        {
            // Calls the engine only while a print is active; the state is cleared either way, so a
            // second call does nothing harmful.
            if (m_bPrintingActive)
                LlPrintEnd(0);

            m_bPrintingActive = false;
            m_FileNamePendingPrint = string.Empty;
        }

        /// <summary>
        /// Terminates the actual print job and closes the print parameter dialog if necessary
        /// </summary>
        /// <param name="pages"></param>
        public void LlPrintEnd(int pages)
        {
            // Cleared before the engine call, so the core counts as not printing even if ending
            // fails.
            m_bPrintingActive = false;
            m_FileNamePendingPrint = string.Empty;

            // Undoes the UpdateLLXBase(false) of LlPrintStart, LlPrintWithBoxStart or
            // LlProjectOpen.
            if (m_Parent != null)
                m_Parent.RemoveLLXBase(false);

            LLException.CheckReturn(_LlPrintEnd(m_hJob, pages));
        }

        /// <summary>
        /// Prints one page of the current List &amp; Label print request.
        /// </summary>
        /// <returns>If the last print page has been printed, the user presses the Cancel button of a print parameter box and so on, LL_ERROR_PRINTFIELDS_FALSE is returned.</returns>
        public int LlPrintFields()
        {
            // Besides LL_WRN_REPEAT_DATA, LL_WRN_TABLECHANGE also keeps the job open; any other
            // non-zero code ends it before CheckReturn runs.
            int preliminaryRetVal = _LlPrintFields(m_hJob);

            // if exit code is non-zero, printing process has ended, so we set the m_bPrintingActive = false
            if (preliminaryRetVal != 0 && preliminaryRetVal != LlConst.LL_WRN_REPEAT_DATA && preliminaryRetVal != LlConst.LL_WRN_TABLECHANGE && m_bPrintingActive)
                LlPrintEnd(0);

            // The checked code is returned, so callers see both warnings.
            return LLException.CheckReturn(preliminaryRetVal);
        }

        /// <summary>
        /// Checks whether the current list box printout has finished. It must be called after every str LlPrintFields( ) request.
        /// </summary>
        /// <returns>List &amp; Label 'wants' to print something more</returns>
        public int LlPrintFieldsEnd()
        {
            // Same rule as LlPrintFields: only 0, LL_WRN_REPEAT_DATA and LL_WRN_TABLECHANGE leave
            // the job running.
            int preliminaryRetVal = _LlPrintFieldsEnd(m_hJob);

            // if exit code is non-zero, printing process has ended, so we set the m_bPrintingActive = false
            if (preliminaryRetVal != 0 && preliminaryRetVal != LlConst.LL_WRN_REPEAT_DATA && preliminaryRetVal != LlConst.LL_WRN_TABLECHANGE && m_bPrintingActive)
                LlPrintEnd(0);

            return LLException.CheckReturn(preliminaryRetVal);
        }

        /// <summary>
        /// Returns the page number of the print page last printed.
        /// </summary>
        /// <returns>Current page</returns>
        public int LlPrintGetCurrentPage()
        {
            return _LlPrintGetCurrentPage(m_hJob);
        }

        /// <summary>
        /// Returns the amount of fields actually present on the LL grid.
        /// </summary>
        /// <returns>Fields per page</returns>
        public int LlPrintGetItemsPerPage()
        {
            return _LlPrintGetItemsPerPage(m_hJob);
        }

        /// <summary>
        /// Returns the amount of fields available at the free (not y-fixed) table stage.
        /// </summary>
        /// <returns>Fields per page (table)</returns>
        public int LlPrintGetItemsPerTable()
        {
            return _LlPrintGetItemsPerTable(m_hJob);
        }

        /// <summary>
        /// Returns the amount of fields available (can still be printed) at the table stage, based on their position.
        /// </summary>
        /// <param name="field">Field</param>
        /// <returns>Fields per page</returns>
        public int LlPrintGetRemainingItemsPerTable(string field)
        {
            return _LlPrintGetRemainingItemsPerTable(m_hJob, field);
        }

        /// <summary>
        /// Returns the settings of the various parameters which regulate printjob execution. Must be called between the LlPrintSetOption( ) and the LlPrintFields( ) function.
        /// </summary>
        /// <param name="option">Option ID</param>
        /// <returns>Option value</returns>
        public int LlPrintGetOption(LlPrintOption option)
        {
            return _LlPrintGetOption(m_hJob, (int)option);
        }

        /// <summary>
        /// Returns the selected Printer Name.
        /// </summary>
        /// <param name="printerName">Name</param>
        /// <param name="printerPort">Port</param>
        public void LlPrintGetPrinterInfo(ref string printerName, ref string printerPort)
        {
            // printerName and printerPort must not be null; their text seeds buffers of 16384
            // characters.
            StringBuilder sbPrinterName = new StringBuilder(printerName.ToString(), m_BufferSize);
            StringBuilder sbPrinterPort = new StringBuilder(printerPort.ToString(), m_BufferSize);
            int result = _LlPrintGetPrinterInfo(m_hJob, sbPrinterName, sbPrinterName.Capacity, sbPrinterPort, sbPrinterPort.Capacity);
            // Copied back before CheckReturn, so the ref values change even when the call reports
            // an error.
            printerName = sbPrinterName.ToString();
            printerPort = sbPrinterPort.ToString();
            LLException.CheckReturn(result);
        }

        /// <summary>
        /// Displays the print parameter box.
        /// </summary>
        /// <param name="windowHandle">Parent Window</param>
        /// <param name="text">Copycount message text</param>
        public void LlPrintOptionsDialog(IntPtr windowHandle, string text)
        {
            // Any non-zero result, a user cancel included, ends the active job before CheckReturn.
            int result = _LlPrintOptionsDialog(m_hJob, windowHandle, text);

            // if exit code is non-zero, printing process has ended, so we set the m_bPrintingActive = false
            if (result != 0 && m_bPrintingActive)
                LlPrintEnd(0);

            LLException.CheckReturn(result);
        }

        /// <summary>
        /// Displays a dialog box in which the page orientation of a sketch (paper project) can be defined when printing.
        /// </summary>
        /// <param name="windowHandle"> Parent window</param>
        public void LlPrintSelectOffsetEx(IntPtr windowHandle)
        {
            LLException.CheckReturn(_LlPrintSelectOffsetEx(m_hJob, windowHandle));
        }

        /// <summary>
        /// Puts text onto the string already provided by callback notifications.
        /// </summary>
        /// <param name="text"></param>
        /// <param name="progressPercentage"></param>
        public void LlPrintSetBoxText(string text, int progressPercentage)
        {
            // Allow message pump to update print box UI
            Application.DoEvents();

            // DoEvents above may run other handlers of this thread before the text is set. Any
            // non-zero result ends the active job.
            int result = _LlPrintSetBoxText(m_hJob, text, progressPercentage);

            // if exit code is non-zero, printing process has ended, so we set the m_bPrintingActive = false
            if (result != 0 && m_bPrintingActive)
                LlPrintEnd(0);

            LLException.CheckReturn(result);

        }

        /// <summary>
        /// Sets the various parameters which regulate print job execution. Must be called between LlPrintStart( ) and LlPrintFields( ).
        /// </summary>
        /// <param name="option">Option ID</param>
        /// <param name="value">Option value</param>
        public void LlPrintSetOption(LlPrintOption option, int value)
        {
            LLException.CheckReturn(_LlPrintSetOption(m_hJob, (int)option, value));
        }

        public void LlPrintSetOption(int option, int value)
        {
            LLException.CheckReturn(_LlPrintSetOption(m_hJob, option, value));
        }

        /// <summary>
        /// Updates the box after any LlPrintSetBoxText( ) call which doesn't automatically trigger a box update (for example for a percentage update).
        /// </summary>
        public void LlPrintUpdateBox()
        {
            LLException.CheckReturn(_LlPrintUpdateBox(m_hJob));
        }

        /// <summary>
        /// Initializes and tabulates the print preview or printer.
        /// </summary>
        /// <param name="projectType">Print object type</param>
        /// <param name="projectFile">File</param>
        /// <param name="printMode">Destination</param>
        public void LlPrintStart(LlProject projectType, string projectFile, LlPrintMode printMode)
        {
            // Pairs with RemoveLLXBase(false) in LlPrintEnd(int) or LlProjectClose.
            if (m_Parent != null)
                m_Parent.UpdateLLXBase(false);

            // m_bPrintingActive is set only after CheckReturn, so a failed start leaves the core
            // not printing.
            LLException.CheckReturn(_LlPrintStart(m_hJob, (int)projectType, projectFile, (int)printMode, 0));
            m_bPrintingActive = true;

            // clear cached data
            m_UsedFieldsCache.Clear();
            // Answers cached for the previous project are dropped on each start.
            m_UsedChartFieldsCache.Clear();
            m_UsedVariablesCache.Clear();
        }

        /// <summary>
        /// Mirrors the LL status display box. Makes it possible to change the print parameter box or sketch project and return to the mirror box.
        /// </summary>
        /// <param name="projectType">Print object type</param>
        /// <param name="projectFile">File</param>
        /// <param name="printMode">Destination</param>
        /// <param name="boxType">Box</param>
        /// <param name="windowHandle">Parent window</param>
        /// <param name="title">Title</param>
        public void LlPrintWithBoxStart(LlProject projectType, string projectFile, LlPrintMode printMode, LlBoxType boxType, IntPtr windowHandle, string title)
        {
            // Pairs with RemoveLLXBase(false) in LlPrintEnd(int) or LlProjectClose.
            if (m_Parent != null)
                m_Parent.UpdateLLXBase(false);

            int returnValue = _LlPrintWithBoxStart(m_hJob, (int)projectType, projectFile, (int)printMode, (int)boxType, windowHandle, title);

            // Clears the field directly, not through the property, so m_UsedIdentifiers keeps its
            // content but is no longer read.
            if (returnValue != 0)
                m_FileNamePendingPrint = string.Empty;

            LLException.CheckReturn(returnValue);

            // Reached only when the start succeeded.
            m_bPrintingActive = true;

            // clear cached data
            m_UsedFieldsCache.Clear();
            m_UsedChartFieldsCache.Clear();
            m_UsedVariablesCache.Clear();
        }

        /// <summary>
        /// Provides a printer setup for List &amp; Label output. This is done automatically by LlPrintStart( ) anyway.
        /// </summary>
        /// <param name="windowHandle">Parent Window</param>
        /// <param name="projectType">Print object type</param>
        /// <param name="projectFile">File</param>
        public void LlPrinterSetup(IntPtr windowHandle, LlProject projectType, string projectFile)
        {
            LLException.CheckReturn(_LlPrinterSetup(m_hJob, windowHandle, (int)projectType, projectFile));
        }

        /// <summary>
        /// Acquires an object name via a select file dialog box with an individual title and Explorer support.
        /// </summary>
        /// <param name="windowHandle">Parent window</param>
        /// <param name="title">Title of dialog box</param>
        /// <param name="projectType">List, letter or sketch project?</param>
        /// <param name="projectFile">Selected project name</param>
        public void LlSelectFileDlgTitleEx(IntPtr windowHandle, string title, LlProject projectType, ref string projectFile)
        {
            // projectFile must not be null; it seeds the dialog's buffer of 16384 characters and
            // receives the chosen name even on error.
            StringBuilder sbProjectFile = new StringBuilder(projectFile.ToString(), m_BufferSize);

            int result = _LlSelectFileDlgTitleEx(m_hJob, windowHandle, title, (int)projectType, sbProjectFile, sbProjectFile.Capacity, 0);
            projectFile = sbProjectFile.ToString();

            LLException.CheckReturn(result);
        }

        /// <summary>
        /// Allows or restricts the use of the List &amp; Label input dialog boxes. These dialogs request subroutine parameters, let the user specify webpage link destinations or catch usage clauses defined by SEL_DEF_EX_OPT( ) functions. By default they are enabled.
        /// </summary>
        /// <param name="mode">Dialog box mode</param>
        public void LlSetDlgboxMode(int mode)
        {
            _LlSetDlgboxMode(mode);
        }

        /// <summary>
        /// Gets the current status of input dialog boxes.
        /// </summary>
        /// <returns></returns>
        public int LlGetDlgboxMode()
        {
            return _LlGetDlgboxMode();
        }

        /// <summary>
        /// Brings the List &amp; Label formula engine into play.
        /// </summary>
        /// <param name="expression">Expression</param>
        /// <param name="includeFields">Fields inside the expression to be respected</param>
        /// <returns>Parse result</returns>
        public int LlExprParse(string expression, bool includeFields)
        {
            return _LlExprParse(m_hJob, expression, includeFields);
        }

        /// <summary>
        /// Verifies the result type of a formula expression. This function is necessary since LlExpr-related functions always accept character strings as return data types. If this function returns LL_TEXT, the formula will return a character string, otherwise a number is expected.
        /// </summary>
        /// <param name="hExpression">Formula</param>
        /// <returns>Type</returns>
        public LlExprType LlExprType(int hExpression)
        {
            // The code is cast to LlExprType only after CheckReturn.
            return (LlExprType)LLException.CheckReturn(_LlExprType(m_hJob, hExpression));
        }

        /// <summary>
        /// Provides information on the most recent error encountered by a formula.
        /// </summary>
        /// <returns></returns>
        public string LlExprError()
        {
            // The result is not checked; if nothing is written, an empty string comes back.
            StringBuilder sbBuffer = new StringBuilder(m_BufferSize);
            _LlExprError(m_hJob, sbBuffer, sbBuffer.Capacity);
            return sbBuffer.ToString();
        }

        /// <summary>
        /// De-allocates the memory block of a formula processed with LlExprParse( ).
        /// </summary>
        /// <param name="hExpression">Formula</param>
        public void LlExprFree(int hExpression)
        {
            _LlExprFree(m_hJob, hExpression);
        }

        /// <summary>
        /// Parses and evaluates a wide character string and returns a character string as the formula's result.
        /// </summary>
        /// <param name="hExpression">Parsed formula</param>
        /// <returns>Result</returns>
        public string LlExprEvaluate(int hExpression)
        {
            StringBuilder sbBuffer = new StringBuilder(m_BufferSize);
            LLException.CheckReturn(_LlExprEvaluate(m_hJob, hExpression, sbBuffer, sbBuffer.Capacity));
            return sbBuffer.ToString();
        }

        /// <summary>
        /// Parses and evaluates a wide character string and returns the formula's result in atypeless buffer.
        /// </summary>
        /// <param name="hExpression">Parsed formula</param>
        /// <returns>Result</returns>
        public object LlExprEvaluateVar(int hExpression)
        {
            object objReturn = null;
            LLException.CheckReturn(_LlExprEvaluateVar(m_hJob, hExpression, ref objReturn, 0));
            return objReturn;
        }

        /// <summary>
        /// Sets various options which regulate the behavior of the interface DLL.
        /// </summary>
        /// <param name="option">Option</param>
        /// <param name="value">Value</param>
        public void LlSetOption(int option, int value)
        {
            // The int is widened to the pointer-sized value the native option takes.
            LLException.CheckReturn(_LlSetOption(m_hJob, option, (IntPtr)value));
        }

        /// <summary>
        /// Sets various options which regulate the behavior of the interface DLL.
        /// </summary>
        /// <param name="option">Option</param>
        /// <param name="value">Value</param>
        public void LlSetOption(LlOption option, int value)
        {
            LLException.CheckReturn(_LlSetOption(m_hJob, (int)option, (IntPtr)value));
        }

        /// <summary>
        /// Sets an option whose value is a pointer (LlOption.LLXInterface).
        /// </summary>
        /// <param name="option">Option</param>
        /// <param name="value">Value</param>
        public void LlSetOption(LlOption option, IntPtr value)
        {
            LLException.CheckReturn(_LlSetOption(m_hJob, (int)option, value));
        }

        /// <summary>
        /// Returns the current setting of the options which regulate the behavior of the interface DLL.
        /// </summary>
        /// <param name="option">Option</param>
        /// <returns>Value</returns>
        public int LlGetOption(int option)
        {
            // The option value is returned unchecked.
            return _LlGetOption(m_hJob, option);
        }

        /// <summary>
        /// Returns the current setting of the options which regulate the behavior of the interface DLL.
        /// </summary>
        /// <param name="option">Option</param>
        /// <returns>Value</returns>
        public int LlGetOption(LlOption option)
        {
            return _LlGetOption(m_hJob, (int)option);
        }

        /// <summary>
        /// Sets various string options which regulate the behavior of the interface DLL.
        /// </summary>
        /// <param name="option">Option</param>
        /// <param name="value">Value</param>
        public void LlSetOptionString(LlOptionString option, string value)
        {
            LLException.CheckReturn(_LlSetOptionString(m_hJob, (int)option, value));
        }

        /// <summary>
        /// Sets various string options which regulate the behavior of the interface DLL.
        /// </summary>
        /// <param name="option">Option</param>
        /// <param name="value">Value</param>
        public void LlSetOptionString(int option, string value)
        {
            LLException.CheckReturn(_LlSetOptionString(m_hJob, option, value));
        }

        /// <summary>
        /// Gets various string options which regulate the behavior of the interface DLL.
        /// </summary>
        /// <param name="option">Option</param>
        /// <returns>Value</returns>
        public string LlGetOptionString(LlOptionString option)
        {
            // Results longer than the 16384-character buffer do not fit.
            StringBuilder sbBuffer = new StringBuilder(m_BufferSize);
            LLException.CheckReturn(_LlGetOptionString(m_hJob, (int)option, sbBuffer, sbBuffer.Capacity));
            return sbBuffer.ToString();
        }

        /// <summary>
        /// Gets various string options which regulate the behavior of the interface DLL.
        /// </summary>
        /// <param name="option">Option</param>
        /// <returns>Value</returns>
        public string LlGetOptionString(int option)
        {
            StringBuilder sbBuffer = new StringBuilder(m_BufferSize);
            LLException.CheckReturn(_LlGetOptionString(m_hJob, option, sbBuffer, sbBuffer.Capacity));
            return sbBuffer.ToString();
        }

        /// <summary>
        /// Sets various string options which regulate the behavior of the interface DLL. Must be called between LlPrintStart( ) and LlPrintFields( )
        /// </summary>
        /// <param name="option">Option</param>
        /// <param name="value">Value</param>
        public void LlPrintSetOptionString(LlPrintOptionString option, string value)
        {
            LLException.CheckReturn(_LlPrintSetOptionString(m_hJob, (int)option, value));
        }

        /// <summary>
        /// Sets various string options which regulate the behavior of the interface DLL. Must be called between LlPrintStart( ) and LlPrintFields( ).
        /// </summary>
        /// <param name="option">Option</param>
        /// <param name="value">Value</param>
        public void LlPrintSetOptionString(int option, string value)
        {
            LLException.CheckReturn(_LlPrintSetOptionString(m_hJob, option, value));
        }

        /// <summary>
        /// Gets various string options which regulate the behavior of the interface DLL. Must be called between LlPrintStart( ) and LlPrintFields( ).
        /// </summary>
        /// <param name="option">Option</param>
        /// <returns>Value</returns>
        public string LlPrintGetOptionString(LlPrintOptionString option)
        {
            StringBuilder sbBuffer = new StringBuilder(m_BufferSize);
            LLException.CheckReturn(_LlPrintGetOptionString(m_hJob, (int)option, sbBuffer, sbBuffer.Capacity));
            return sbBuffer.ToString();
        }

        /// <summary>
        /// Gets various string options which regulate the behavior of the interface DLL. Must be called between LlPrintStart( ) and LlPrintFields( ).
        /// </summary>
        /// <param name="option">Option</param>
        /// <returns>Value</returns>
        public string LlPrintGetOptionString(int option)
        {
            StringBuilder sbBuffer = new StringBuilder(m_BufferSize);
            LLException.CheckReturn(_LlPrintGetOptionString(m_hJob, option, sbBuffer, sbBuffer.Capacity));
            return sbBuffer.ToString();
        }

        /// <summary>
        /// Switches designer actions off in design mode.
        /// </summary>
        /// <param name="menuId">Action</param>
        public void LlDesignerProhibitAction(int menuId)
        {
            LLException.CheckReturn(_LlDesignerProhibitAction(m_hJob, menuId));
        }

        /// <summary>
        /// Switches designer actions off in design mode.
        /// </summary>
        /// <param name="action">Action</param>
        public void LlDesignerProhibitAction(LlDesignerAction action)
        {
            LLException.CheckReturn(_LlDesignerProhibitAction(m_hJob, (int)action));
        }

        /// <summary>
        /// Disallows execution of a specific formula function in the designer. Set to NULL to reset this setting.
        /// </summary>
        /// <param name="functionID"></param>
        public void LlDesignerProhibitFunction(string functionID)
        {
            LLException.CheckReturn(_LlDesignerProhibitFunction(m_hJob, functionID));
        }

        public void LlPrintEnableObject(bool enable)
        {
            LlPrintEnableObject(string.Empty, enable);
        }

        /// <summary>
        /// Enables or disables printing of a certain object at run-time.
        /// </summary>
        /// <param name="objectName"></param>
        /// <param name="enable"></param>
        public void LlPrintEnableObject(string objectName, bool enable)
        {
            LLException.CheckReturn(_LlPrintEnableObject(m_hJob, objectName, enable));
        }

        /// <summary>
        /// Changes the default file name extension for all external dialog boxes.
        /// </summary>
        /// <param name="projectType"></param>
        /// <param name="projectFileExtension"></param>
        /// <param name="printerFileExtension"></param>
        /// <param name="sketchFileExtension"></param>
        public void LlSetFileExtensions(LlProject projectType, string projectFileExtension, string printerFileExtension, string sketchFileExtension)
        {
            LLException.CheckReturn(_LlSetFileExtensions(m_hJob, (int)projectType, projectFileExtension, printerFileExtension, sketchFileExtension));
        }

        /// <summary>
        /// Checks whether a variable is used in the current project; returns true if it is used, or false if X-Trace is NOT enabled. This function won't work properly if you don't use Data Binding since it relies on X-Trace to perform its task.
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public bool LlPrintIsVariableUsed(string name)
        {
            // m_Parent must not be null. Names are lower-cased when variables are
            // case-insensitive, to match the lower-cased identifier list and the cache keys.
            if (m_Parent.VarsCaseSensitive == false)
                name = name.ToLower();

            // X-Trace is not capable of detecting fieldnames, so if we have pending optimzation data (pendingPrint), we can use it to detect fieldnames as well
            if (FileNamePendingPrint != null && FileNamePendingPrint.Length != 0 && !name.EndsWith("*") && m_UsedIdentifiers.Count > 0)
            {
                // Used only with a pending file name, a non-empty list and a name not ending in
                // '*'; a name missing from the list counts as unused.
                return m_UsedIdentifiers.Contains(name);
            }

            // if the parent doesn't want to check using X-Trace default to true
            if (!IsPrinting)
                return true;

            // The engine is asked once per name per print start; only a result of 1 counts as
            // used.
            if (!m_UsedVariablesCache.Contains(name))
                m_UsedVariablesCache.Add(name, _LlPrintIsVariableUsed(m_hJob, name) == 1);

            return (bool)m_UsedVariablesCache[name];
        }

        /// <summary>
        /// Checks whether a field is used in the current project; returns true if it is used, or false if X-Trace is NOT enabled or the field name is linked to another field.
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public bool LlPrintIsFieldUsed(string name)
        {
            // Same rules as LlPrintIsVariableUsed, with the field cache.
            if (m_Parent.VarsCaseSensitive == false)
                name = name.ToLower();

            //if no X-Trace, we cannot expect accurate results from this function
            if (FileNamePendingPrint != null && FileNamePendingPrint.Length != 0 && !name.EndsWith("*") && m_UsedIdentifiers.Count > 0)
            {
                return m_UsedIdentifiers.Contains(name);
            }

            // if the parent doesn't want to check using X-Trace default to true
            if (!IsPrinting)
                return true;

            // Cached apart from variables, so a field and a variable with the same name each get
            // their own answer.
            if (!m_UsedFieldsCache.Contains(name))
                m_UsedFieldsCache.Add(name, _LlPrintIsFieldUsed(m_hJob, name) == 1);

            return (bool)m_UsedFieldsCache[name];
        }

        /// <summary>
        /// Displays a print parameter box with an individual box title and copy count message text.
        /// </summary>
        /// <param name="windowHandle">Parent window</param>
        /// <param name="title">Title</param>
        /// <param name="text">Copycount message text</param>
        public void LlPrintOptionsDialogTitle(IntPtr windowHandle, string title, string text)
        {
            // Only LL_ERR_USER_ABORTED ends the active job; other errors leave it running when
            // CheckReturn is called.
            int returnValue = _LlPrintOptionsDialogTitle(m_hJob, windowHandle, title, text);

            // if the user aborted, printing process has ended, so we set the m_bPrintingActive = false
            if (returnValue == LlConst.LL_ERR_USER_ABORTED && m_bPrintingActive)
                LlPrintEnd(0);

            LLException.CheckReturn(returnValue);

        }

        /// <summary>
        /// Resets printing preferences to their default values.
        /// </summary>
        /// <param name="projectType">Object Type</param>
        /// <param name="projectFile">File</param>
        public void LlSetPrinterToDefault(LlProject projectType, string projectFile)
        {
            LLException.CheckReturn(_LlSetPrinterToDefault(m_hJob, (int)projectType, projectFile));
        }

        /// <summary>
        /// Begins definition of a new sort order.
        /// </summary>
        public void LlDefineSortOrderStart()
        {
            LLException.CheckReturn(_LlDefineSortOrderStart(m_hJob));
        }

        /// <summary>
        /// Defines a sort index and description of a sort index.
        /// </summary>
        /// <param name="identifier">Sort order</param>
        /// <param name="text">Description</param>
        public void LlDefineSortOrder(string identifier, string text)
        {
            LLException.CheckReturn(_LlDefineSortOrder(m_hJob, identifier, text));
        }

        /// <summary>
        /// Returns the name of the current sort order.
        /// </summary>
        /// <returns>Sort index</returns>
        public string LlPrintGetSortOrder()
        {
            StringBuilder sbBuffer = new StringBuilder(m_BufferSize);
            LLException.CheckReturn(_LlPrintGetSortOrder(m_hJob, sbBuffer, sbBuffer.Capacity));
            return sbBuffer.ToString();
        }

        /// <summary>
        /// Registers a List &amp; Label format project selection control element.
        /// </summary>
        /// <param name="windowHandle">Hande</param>
        /// <param name="flags">Flags</param>
        /// <param name="iniFile">Ini file</param>
        public void LlAddCtlSupport(IntPtr windowHandle, LlCtlOption flags, string iniFile)
        {
            LLException.CheckReturn(_LlAddCtlSupport(windowHandle, (int)flags, iniFile));
        }

        /// <summary>
        /// This function returns the filter expression that was assigned to the most recent project by the LlPrintStart( ), LlPrintWithBoxStart( ), LlDefineLayout( ), LlProjectOpen( ), or LlProjectSave( ) functions.
        /// </summary>
        /// <returns>Resulting expression</returns>
        public string LlPrintGetFilterExpression()
        {
            StringBuilder sbBuffer = new StringBuilder(m_BufferSize);
            LLException.CheckReturn(_LlPrintGetFilterExpression(m_hJob, sbBuffer, sbBuffer.Capacity));
            return sbBuffer.ToString();
        }

        /// <summary>
        /// This function informs whether the last LlPrintStart( ), LlPrintWithBoxStart( ), LlDefineLayout( ), LlProjectOpen( ), or LlProjectSave( ) functions have passed the filter condition for the current project. It should be called before job control printing operations such as LlPrint( ) or suchlike are called, in order to distinguish actual printing from a test run only. It is therefore useful when applying the set operation during the output phase in "totals/subtotals" sections or similar.
        /// </summary>
        /// <returns>true, if the filter criteria was checked</returns>
        public bool LlPrintWillMatchFilter()
        {
            // True only for a result of exactly 1.
            return LLException.CheckReturn(_LlPrintWillMatchFilter(m_hJob)) == 1;
        }

        /// <summary>
        /// This function informs whether the last LlPrintFields( ) and LlPrintFieldsEnd( ) functions have passed the filter condition for the current project. It should be called inside the business loop during the output phase in order to decide if actual printing must be applied for the current dataset.
        /// </summary>
        /// <returns>true, if the filter criteria was checked</returns>
        public bool LlPrintDidMatchFilter()
        {
            // True only for a result of exactly 1.
            return LLException.CheckReturn(_LlPrintDidMatchFilter(m_hJob)) == 1;
        }

        /// <summary>
        /// Gets the contents of a single field.
        /// </summary>
        /// <param name="name">Name</param>
        /// <returns>Contents</returns>
        public string LlGetFieldContents(string name)
        {
            StringBuilder sbBuffer = new StringBuilder(m_BufferSize);
            LLException.CheckReturn(_LlGetFieldContents(m_hJob, name, sbBuffer, sbBuffer.Capacity));
            return sbBuffer.ToString();
        }

        /// <summary>
        /// Gets the contents of a single variable.
        /// </summary>
        /// <param name="name">Name</param>
        /// <returns>Variable</returns>
        public string LlGetVariableContents(string name)
        {
            StringBuilder sbBuffer = new StringBuilder(m_BufferSize);
            LLException.CheckReturn(_LlGetVariableContents(m_hJob, name, sbBuffer, sbBuffer.Capacity));
            return sbBuffer.ToString();
        }

        /// <summary>
        /// Returns the value of sum variables.
        /// </summary>
        /// <param name="name">Name</param>
        /// <returns>Contents</returns>
        public decimal LlGetSumVariableContents(string name)
        {
            StringBuilder sbBuffer = new StringBuilder(m_BufferSize);
            LLException.CheckReturn(_LlGetSumVariableContents(m_hJob, name, sbBuffer, sbBuffer.Capacity));

            // Parsed with the invariant culture: "1234.5" gives 1234.5 on any system.
            // NumberStyles.Float allows no group separators, so "1,234.5" throws FormatException.
            return Decimal.Parse(sbBuffer.ToString(), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Tests a variable's existence.
        /// </summary>
        /// <param name="name">Name</param>
        /// <returns>Contents</returns>
        public string LlGetUserVariableContents(string name)
        {
            StringBuilder sbBuffer = new StringBuilder(m_BufferSize);
            LLException.CheckReturn(_LlGetUserVariableContents(m_hJob, name, sbBuffer, sbBuffer.Capacity));
            return sbBuffer.ToString();
        }

        /// <summary>
        /// Gets the type of a variable.
        /// </summary>
        /// <param name="name">Name</param>
        /// <returns>Type</returns>
        public LlFieldType LlGetVariableType(string name)
        {
            // The checked return value is itself the type.
            int returnValue = _LlGetVariableType(m_hJob, name);
            LLException.CheckReturn(returnValue);
            return (LlFieldType)returnValue;
        }

        /// <summary>
        /// Gets the type of a field.
        /// </summary>
        /// <param name="name">Name</param>
        /// <returns>Type</returns>
        public LlFieldType LlGetFieldType(string name)
        {
            // The checked return value is itself the type.
            int returnValue = _LlGetFieldType(m_hJob, name);
            LLException.CheckReturn(returnValue);
            return (LlFieldType)returnValue;
        }

        /// <summary>
        /// Returns information on a table line column.
        /// </summary>
        /// <param name="objectName">Name</param>
        /// <param name="nCol">Column index</param>
        /// <param name="pCol">Column structure</param>
        /// <returns>Cell count</returns>
        public int LlPrintGetColumnInfo(string objectName, int nCol, LlColumn pCol)
        {
            // The checked code is the cell count.
            return LLException.CheckReturn(_LlPrintGetColumnInfo(m_hJob, objectName, nCol, pCol));
        }
        /// <summary>
        /// Sets the directory where List &amp; Label Designer stores its printer setup configurations.
        /// </summary>
        /// <param name="directory">Directory</param>
        public void LlSetPrinterDefaultsDir(string directory)
        {
            LLException.CheckReturn(_LlSetPrinterDefaultsDir(m_hJob, directory));
        }

        /// <summary>
        /// Creates a sketch project.
        /// </summary>
        /// <param name="projectType">Type</param>
        /// <param name="projectFile">File</param>
        public void LlCreateSketch(LlProject projectType, string projectFile)
        {
            LLException.CheckReturn(_LlCreateSketch(m_hJob, (int)projectType, projectFile));
        }

        /// <summary>
        /// Switches internal actions off in viewer mode.
        /// </summary>
        /// <param name="menuID">Action ID</param>
        public void LlViewerProhibitAction(int menuID)
        {
            LLException.CheckReturn(_LlViewerProhibitAction(m_hJob, menuID));
        }

        /// <summary>
        /// Switches internal actions off in viewer mode.
        /// </summary>
        /// <param name="action">Action</param>
        public void LlViewerProhibitAction(LlViewerAction action)
        {
            LLException.CheckReturn(_LlViewerProhibitAction(m_hJob, (int)action));
        }

        /// <summary>
        /// Loads a printer file and applies it to the current job.
        /// </summary>
        /// <param name="filename">Printer Settings File</param>
        /// <param name="function">Function</param>
        public void LlPrintCopyPrinterConfiguration(string filename, LlPrinterConfiguration function)
        {
            LLException.CheckReturn(_LlPrintCopyPrinterConfiguration(m_hJob, filename, (int)function));
        }

        #endregion

        #region Stgsys Methods
        /// <summary>
        /// Opens a given storage file and loads all page data into memory.
        /// </summary>
        /// <param name="filename">File</param>
        /// <param name="tempPath">Temp directory</param>
        /// <param name="readOnly">Read only?</param>
        /// <param name="oneJobTranslation">One job translation?</param>
        /// <returns></returns>
        public int LlStgsysStorageOpen(string filename, string tempPath, bool readOnly, bool oneJobTranslation)
        {
            // The checked code is the storage handle.
            return LLException.CheckReturn(_LlStgsysStorageOpen(filename, tempPath, readOnly, oneJobTranslation));
        }

        /// <summary>
        /// Closes a storage and deletes all internally used memory.
        /// </summary>
        /// <param name="hStg"></param>
        public void LlStgsysStorageClose(int hStg)
        {
            _LlStgsysStorageClose(hStg);
        }

        /// <summary>
        /// Creates a new storage in memory.
        /// </summary>
        /// <param name="filename">Filename</param>
        /// <param name="tempPath">Temp path</param>
        /// <returns>Handle</returns>
        public int LlStgsysStorageCreate(string filename, string tempPath)
        {
            // Created with no reference DC, no area and the physical page flag set.
            return LLException.CheckReturn(_LlStgsysStorageCreate(filename, tempPath, (IntPtr)0, 0, true));
        }

        /// <summary>
        /// Returns the version number of a storage's internal structure version.
        /// </summary>
        /// <param name="hStg">Handle</param>
        /// <returns>Version</returns>
        public int LlStgsysGetAPIVersion(int hStg)
        {
            return _LlStgsysGetAPIVersion(hStg);
        }

        /// <summary>
        ///  Returns the version number of the most recently used File. 
        /// </summary>
        /// <param name="hStg">Handle</param>
        /// <returns>Version number</returns>
        public int LlStgsysGetFileVersion(int hStg)
        {
            return _LlStgsysGetFileVersion(hStg);
        }

        /// <summary>
        /// Returns a storage file name.
        /// </summary>
        /// <param name="hStg">Handle</param>
        /// <param name="job">Job index</param>
        /// <param name="file">File index</param>
        /// <returns>Filename</returns>
        public string LlStgsysGetFilename(int hStg, int job, int file)
        {
            StringBuilder sbBuffer = new StringBuilder(m_BufferSize);
            LLException.CheckReturn(_LlStgsysGetFilename(hStg, job, file, sbBuffer, sbBuffer.Capacity));
            return sbBuffer.ToString();
        }

        /// <summary>
        /// Returns a count of jobs available.
        /// </summary>
        /// <param name="hStg">Handle</param>
        /// <returns>Count</returns>
        public int LlStgsysGetJobCount(int hStg)
        {
            // Returned unchecked.
            return _LlStgsysGetJobCount(hStg);
        }

        /// <summary>
        /// Select an available job in a Storage.
        /// </summary>
        /// <param name="hStg">Handle</param>
        /// <param name="job">Index</param>
        public void LlStgsysSetJob(int hStg, int job)
        {
            LLException.CheckReturn(_LlStgsysSetJob(hStg, job));
        }

        /// <summary>
        /// Returns the amount of pages available in total.
        /// </summary>
        /// <param name="hStg">Handle</param>
        /// <returns>Page count</returns>
        public int LlStgsysGetPageCount(int hStg)
        {
            // Returned unchecked.
            return _LlStgsysGetPageCount(hStg);
        }

        /// <summary>
        /// Returns job setup settings.
        /// </summary>
        /// <param name="hStg">Handle</param>
        /// <param name="option">Option</param>
        /// <returns>Value</returns>
        public int LlStgsysGetJobOptionValue(int hStg, LlStgsysOption option)
        {
            return _LlStgsysGetJobOptionValue(hStg, (int)option);
        }

        /// <summary>
        /// Returns page setup settings.
        /// </summary>
        /// <param name="hStg">Handle</param>
        /// <param name="pageIndex">Page index</param>
        /// <param name="option">Option</param>
        /// <returns>Value</returns>
        public int LlStgsysGetPageOptionValue(int hStg, int pageIndex, LlStgsysOption option)
        {
            return _LlStgsysGetPageOptionValue(hStg, pageIndex, (int)option);
        }

        /// <summary>
        /// Returns page setup settings.
        /// </summary>
        /// <param name="hStg">Handle</param>
        /// <param name="pageIndex">Page index</param>
        /// <param name="option">Option</param>
        /// <returns>Value</returns>
        public string LlStgsysGetPageOptionString(int hStg, int pageIndex, LlStgsysOption option)
        {
            StringBuilder sbBuffer = new StringBuilder(m_BufferSize);
            LLException.CheckReturn(_LlStgsysGetPageOptionString(hStg, pageIndex, (int)option, sbBuffer, sbBuffer.Capacity));
            return sbBuffer.ToString();
        }

        /// <summary>
        /// Publishes page setup settings.
        /// </summary>
        /// <param name="hStg">Handle</param>
        /// <param name="pageIndex">Page index</param>
        /// <param name="option">Option</param>
        /// <param name="value">Value</param>
        public void LlStgsysSetPageOptionString(int hStg, int pageIndex, LlStgsysOption option, string value)
        {
            LLException.CheckReturn(_LlStgsysSetPageOptionString(hStg, pageIndex, (int)option, value));
        }

        /// <summary>
        /// Merges a complete second storage with ourselves by placing all its jobs at the end.
        /// </summary>
        /// <param name="hStg">Source</param>
        /// <param name="hStgToAppend">Target</param>
        public void LlStgsysAppend(int hStg, int hStgToAppend)
        {
            LLException.CheckReturn(_LlStgsysAppend(hStg, hStgToAppend));
        }

        /// <summary>
        /// Removes a single job from a storage.
        /// </summary>
        /// <param name="hStg">Handle</param>
        /// <param name="jobIndex">Index</param>
        public void LlStgsysDeleteJob(int hStg, int jobIndex)
        {
            LLException.CheckReturn(_LlStgsysDeleteJob(hStg, jobIndex));
        }

        /// <summary>
        /// Removes a single page from a print job.
        /// </summary>
        /// <param name="hStg">Handle</param>
        /// <param name="pageIndex">Page index</param>
        public void LlStgsysDeletePage(int hStg, int pageIndex)
        {
            LLException.CheckReturn(_LlStgsysDeletePage(hStg, pageIndex));
        }

        /// <summary>
        /// Returns a handle to a 32bit metafile bitmap for a page in a given storage.
        /// </summary>
        /// <param name="hStg">Handle</param>
        /// <param name="pageIndex">Page index</param>
        /// <returns>Metafile</returns>
        public int LlStgsysGetPageMetafile(int hStg, int pageIndex)
        {
            // Returned unchecked; release the handle with LlStgsysDestroyMetafile.
            return _LlStgsysGetPageMetafile(hStg, pageIndex);
        }

        /// <summary>
        /// Returns a handle to a 16bit metafile bitmap for a page in a given storage.
        /// </summary>
        /// <param name="hStg">Handle</param>
        /// <param name="pageIndex">Page index</param>
        /// <returns>Metafile</returns>
        public int LlStgsysGetPageMetafile16(int hStg, int pageIndex)
        {
            return _LlStgsysGetPageMetafile16(hStg, pageIndex);
        }

        /// <summary>
        /// To be called to release memory resources allocated for a LlStgsysGetPageMetafile() or LlStgsysGetPageMetafile16() handle.
        /// </summary>
        /// <param name="hMF">Handle</param>
        public void LlStgsysDestroyMetafile(int hMF)
        {
            LLException.CheckReturn(_LlStgsysDestroyMetafile(hMF));
        }

        /// <summary>
        /// Draws the contents of a page in a sketchorientated fashion on a device. A device context of 0 (zero) will choose the current display device for graphics output. If the AskPrinter flag is set, the page layouts destination device will be taken as the Device. If printing to a printer, matrix printer emulations are possible, too. It is also possible to print sketches to non-printing devices but with printer output.
        /// </summary>
        /// <param name="hStg">Handle</param>
        /// <param name="hDC">Destination DC</param>
        /// <param name="hPrnDC">Printer DC to emulate</param>
        /// <param name="askPrinter">True to use printer, false to use screen for output</param>
        /// <param name="rect">Area to draw into</param>
        /// <param name="pageIndex">Page index</param>
        /// <param name="fit">Size to output area?</param>
        public void LlStgsysDrawPage(int hStg, IntPtr hDC, int hPrnDC, bool askPrinter, RECT rect, int pageIndex, bool fit)
        {
            // 16 bytes are allocated for the RECT; StructureToPtr gets false because the block is
            // new and holds nothing to release.
            IntPtr prcAreaPtr = Marshal.AllocHGlobal(16);
            Marshal.StructureToPtr(rect, prcAreaPtr, false);
            int preliminaryRetVal = _LlStgsysDrawPage(hStg, hDC, hPrnDC, askPrinter, prcAreaPtr, pageIndex, fit, 0);
            // Freed before CheckReturn, so an error code does not keep the block.
            Marshal.FreeHGlobal(prcAreaPtr);
            LLException.CheckReturn(preliminaryRetVal);
        }

        /// <summary>
        /// Returns the most recent Stgsys storage error.
        /// </summary>
        /// <param name="hStg">Handle</param>
        /// <returns>Error</returns>
        public int LlStgsysGetLastError(int hStg)
        {
            return _LlStgsysGetLastError(hStg);
        }

        /// <summary>
        /// Deletes temporary storage files that are not needed any more.
        /// </summary>
        /// <param name="hStg">Handle</param>
        public void LlStgsysDeleteFiles(int hStg)
        {
            LLException.CheckReturn(_LlStgsysDeleteFiles(hStg));
        }

        /// <summary>
        /// Prints out the pages of a storage to one or two printers. The printer names must be given in full length since that is how PrintersEnum returns them. If you wish any message box to appear with a parent window other than the active, you must supply its handle to this function - to enforce the active window, pass null.
        /// </summary>
        /// <param name="hStg">Handle</param>
        /// <param name="printerName1">Printer 1 name</param>
        /// <param name="printerName2">Printer 2 name</param>
        /// <param name="startPageIndex">Index of first page to print</param>
        /// <param name="endPageIndex">Index of last page to print</param>
        /// <param name="copies">Copy count</param>
        /// <param name="flags">Flags</param>
        /// <param name="message">Message to display</param>
        /// <param name="windowHandle">Parent window</param>
        public void LlStgsysPrint(int hStg, string printerName1, string printerName2, int startPageIndex, int endPageIndex, int copies, LlStgsysPrintFlag flags, string message, IntPtr windowHandle)
        {
            LLException.CheckReturn(_LlStgsysPrint(hStg, printerName1, printerName2, startPageIndex, endPageIndex, copies, (int)flags, message, windowHandle));
        }

        /// <summary>
        ///  Takes a list &amp; label pageview file, outputs it onto the specified printer and runs all custom Stgsys actions attached. Please note that only subsets of the single intrinsic functions are supported by this single-call function. 
        /// </summary>
        /// <param name="filename">Filename</param>
        /// <param name="tempPath">Temp path</param>
        /// <param name="printerName1">Printer 1 name</param>
        /// <param name="printerName2">Printer 2 name</param>
        /// <param name="startPageIndex">Index of first page to print</param>
        /// <param name="endPageIndex">Index of last page to print</param>
        /// <param name="copies">Cpy count</param>
        /// <param name="flags">Flags</param>
        /// <param name="message">Message to display</param>
        /// <param name="windowHandle">Parent window</param> 
        public void LlStgsysStoragePrint(string filename, string tempPath, string printerName1, string printerName2, int startPageIndex, int endPageIndex, int copies, LlStgsysPrintFlag flags, string message, IntPtr windowHandle)
        {
            LLException.CheckReturn(_LlStgsysStoragePrint(filename, tempPath, printerName1, printerName2, startPageIndex, endPageIndex, copies, (int)flags, message, windowHandle));
        }

        /// <summary>
        /// Converts a storage on the file system or in memory to known format. Fails if mentioned format is unknown. It is the calling program's responsibility to discard any intermediate temporary files if there are any. Destination file name can be empty string - then it must be followed by a Stgsys action to store the resulting conversion, eg for transfer onto a printer.
        /// </summary>
        /// <param name="hStg">Handle</param>
        /// <param name="destinationFilename">Destination file</param>
        /// <param name="destinationFormat">Destination format</param>
        public void LlStgsysConvert(int hStg, string destinationFilename, string destinationFormat)
        {
            LLException.CheckReturn(_LlStgsysConvert(hStg, destinationFilename, destinationFormat));
        }

        #endregion

        #region Mail Engine functions

        /// <summary>
        /// Opens a dialog box for editing an email configuration stored in the registry.
        /// </summary>
        /// <param name="windowHandle">Root window</param>
        /// <param name="subkey">Settings key</param>
        /// <param name="flags">Flags</param>
        /// <param name="language">Language</param>
        public void LsMailConfigurationDialog(IntPtr windowHandle, string subkey, LsMailConfigurationFlags flags, LlLanguage language)
        {
            LLException.CheckReturn(_LsMailConfigurationDialog(windowHandle, subkey, (int)flags, (int)language));
        }

        /// <summary>
        /// Calls the module initialization, allocates memory for a new mail job structure and fills its members with default values.
        /// </summary>
        /// <param name="language">Language</param>
        /// <returns>Handle</returns>
        public int LsMailJobOpen(int language)
        {
            // Same language fallback as LlJobOpen but without CheckReturn: if no language works,
            // the error code goes back to the caller as the handle.
            int returnValue = _LsMailJobOpen(language);
            if (returnValue == LlConst.LL_ERR_NO_LANG_DLL)
            {
                foreach (string s in Enum.GetNames(typeof(LlLanguage)))
                {
                    language = (int)Enum.Parse(typeof(LlLanguage), s);
                    returnValue = _LsMailJobOpen(language);

                    if (returnValue != LlConst.LL_ERR_NO_LANG_DLL) break;
                }
            }

            return returnValue;
        }

        /// <summary>
        /// Releases the memory of a mail job structure allocated by the LsMailJobOpen function  after calling the module termination functions.
        /// </summary>
        /// <param name="hMailJob">Handle</param>
        public void LsMailJobClose(int hMailJob)
        {
            _LsMailJobClose(hMailJob);
        }

        /// <summary>
        /// Sets the configuration options needed to stream-collect a mail that has been inserted into the buffer in the meantime.
        /// </summary>
        /// <param name="hMailJob">Handle</param>
        /// <param name="option">Option</param>
        /// <param name="value">Value</param>
        public void LsMailSetOptionString(int hMailJob, string option, string value)
        {
            LLException.CheckReturn(_LsMailSetOptionString(hMailJob, option, value));
        }

        /// <summary>
        /// Starts sending the email in a separate thread using the configuration set by the LsMailSetOptionString function. If the configuration requires an SMTP login and the default configuration is no designated user, a dialog will then be displayed automatically for the formulation of the log in data.
        /// </summary>
        /// <param name="hMailJob">Handle</param>
        public void LsMailSendFile(int hMailJob)
        {
            // Message boxes are owned by ParentHandle when set, otherwise by the active window.
            LLException.CheckReturn(_LsMailSendFile(hMailJob, this.GetActiveWindow()));
        }

        #endregion

        #region Misc Functions

        /// <summary>
        /// Enable Mail-Engine debugging mode
        /// </summary>
        /// <param name="Enable"></param>
        public void LsSetDebug(bool Enable)
        {
            // true is sent as 1, false as 0.
            LLException.CheckReturn(_LsSetDebug(Enable ? 1 : 0));
        }

        /// <summary>
        /// Writes an entry to the ll debug log in debug mode.
        /// </summary>
        /// <param name="indent">Indent</param>
        /// <param name="value">Text</param>
        public void LlDebugOutput(int indent, string value)
        {
            _LlDebugOutput(indent, value);
        }

        /// <summary>
        /// Writes an entry to the ll debug log in debug mode.
        /// </summary>
        /// <param name="indent">Indent</param>
        /// <param name="value">Text</param>
        public void LlDebugOutput(int indent, object value)
        {
            // value must not be null; ToString is called on it.
            _LlDebugOutput(indent, value.ToString());
        }

        /// <summary>
        /// Writes an entry to the ll debug log in debug mode.
        /// </summary>
        /// <param name="value">Text</param>
        public void LlDebugOutput(string value)
        {
            _LlDebugOutput(0, value);
        }

        /// <summary>
        /// Writes an entry to the ll debug log in debug mode.
        /// </summary>
        /// <param name="value">Text</param>
        public void LlDebugOutput(object value)
        {
            // value must not be null; ToString is called on it.
            _LlDebugOutput(0, value.ToString());
        }

        #endregion

        #region Enum Methods

        /// <summary>
        /// Reads the first available enum variable. This function only works with project-local enum variables, and not those defined by a collection or COM object.
        /// </summary>
        /// <param name="fieldType">Type</param>
        /// <returns>Position indicator</returns>
        public int LlEnumGetFirstVar(LlFieldType fieldType)
        {
            return _LlEnumGetFirstVar(m_hJob, (int)fieldType);
        }

        /// <summary>
        /// Reads the first available enum field.
        /// </summary>
        /// <param name="fieldType">Type</param>
        /// <returns>Position indicator</returns>
        public int LlEnumGetFirstField(LlFieldType fieldType)
        {
            return _LlEnumGetFirstField(m_hJob, (int)fieldType);
        }

        /// <summary>
        /// Reads the next enum element.
        /// </summary>
        /// <param name="position">Position</param>
        /// <param name="fieldType">Type</param>
        /// <returns>Position indicator</returns>
        public int LlEnumGetNextEntry(int position, LlFieldType fieldType)
        {
            return _LlEnumGetNextEntry(m_hJob, position, (int)fieldType);
        }

        /// <summary>
        /// Reads the next enum element and returns its data.
        /// </summary>
        /// <param name="position">Position</param>
        /// <param name="name">Name</param>
        /// <param name="value">Contents</param>
        /// <param name="handle">Memory handle</param>
        /// <param name="fieldType">Type</param>
        public void LlEnumGetEntry(int position, ref string name, ref string value, ref int handle, ref LlFieldType fieldType)
        {
            // name and value must not be null; their text seeds two buffers of 16384 characters.
            StringBuilder sbName = new StringBuilder(name.ToString(), m_BufferSize);
            StringBuilder sbContents = new StringBuilder(value.ToString(), m_BufferSize);
            // fieldType goes in as the filter and comes back as the entry's type.
            int outFieldType = (int)fieldType; // fieldType as int
            LLException.CheckReturn(_LlEnumGetEntry(m_hJob, position, sbName, sbName.Capacity, sbContents, sbContents.Capacity, ref handle, ref outFieldType));
            fieldType = (LlFieldType)outFieldType;
            name = sbName.ToString();
            value = sbContents.ToString();
        }

        #endregion

        #region OCX Projector Methods

        /// <summary>
        /// Clears any graphics object in the state buffer
        /// </summary>
        public void LlPrintResetObjectStates()
        {
            LLException.CheckReturn(_LlPrintResetObjectStates(m_hJob));
        }

        /// <summary>
        /// Optimizes the internal LL collection extension structures by preloading all required extensions.
        /// </summary>
        /// <param name="extensionType">Type of extension collection</param>
        /// <param name="extensionName">Extension identifier</param>
        /// <param name="name">Parameter name</param>
        /// <param name="value">New parameter value</param>
        public void LlXSetParameter(LlExtensionType extensionType, string extensionName, string name, string value)
        {
            LLException.CheckReturn(_LlXSetParameter(m_hJob, (int)extensionType, extensionName, name, value));
        }

        /// <summary>
        /// Gets a parameter of an extension reference.
        /// </summary>
        /// <param name="extensionType">Type of collection</param>
        /// <param name="extensionName">Extension identifier</param>
        /// <param name="name">Parameter name</param>
        /// <returns>Value</returns>
        public string LlXGetParameter(LlExtensionType extensionType, string extensionName, string name)
        {
            StringBuilder sbBuffer = new StringBuilder(m_BufferSize);
            LLException.CheckReturn(_LlXGetParameter(m_hJob, (int)extensionType, extensionName, name, sbBuffer, sbBuffer.Capacity));
            return sbBuffer.ToString();
        }

        /// <summary>
        /// Resets a running project after unloading it.
        /// </summary>
        public void LlPrintResetProjectState()
        {
            LLException.CheckReturn(_LlPrintResetProjectState(m_hJob));
        }
        #endregion

        #region Chart-related functions

        /// <summary>
        /// Starts declaration of chart-owned fields. Should be called at the beginning of the line of chart objects in a project. 
        /// </summary>
        public void LlDefineChartFieldStart()
        {
            _LlDefineChartFieldStart(m_hJob);
        }

        /// <summary>
        /// Defines a new field. Should be called after the line of chart objects is defined within a project to establish the Chart-Values lists definition. A LlPrintDeclareChartRow( ) call ends each row.
        /// </summary>
        /// <param name="name">Contents</param>
        /// <param name="value">Value</param>
        /// <param name="fieldType">Type</param>
        public void LlDefineChartFieldExt(string name, string value, LlFieldType fieldType)
        {
            LLException.CheckReturn(_LlDefineChartFieldExt(m_hJob, name, value, (int)fieldType, 0));
        }

        /// <summary>
        /// Declares end of one single Chart row, starting the next row. 
        /// </summary>
        /// <param name="flags">Flags</param>
        public void LlPrintDeclareChartRow(LlDeclareChartRow flags)
        {
            LLException.CheckReturn(_LlPrintDeclareChartRow(m_hJob, (int)flags));
        }

        /// <summary>
        /// Determines the number of chart objects in the actual project and layout level.
        /// </summary>
        /// <param name="type">Type of objects</param>
        /// <returns>Count</returns>
        public int LlPrintGetChartObjectCount(LlGetChartObjectCount type)
        {
            return _LlPrintGetChartObjectCount(m_hJob, (int)type);
        }

        /// <summary>
        /// Checks whether a chart field is used in the current project; returns true if it is used or X-Trace is NOT enabled.
        /// </summary>
        /// <param name="name">Name</param>
        /// <returns>is used</returns>
        public bool LlPrintIsChartFieldUsed(string name)
        {
            // Same lookup order as LlPrintIsVariableUsed: identifier list, then true when not
            // printing, then the chart-field cache.
            if (m_Parent.VarsCaseSensitive == false)
                name = name.ToLower();

            //if no X-Trace, we cannot expect accurate results from this function
            if (FileNamePendingPrint != null && FileNamePendingPrint.Length != 0 && !name.EndsWith("*") && m_UsedIdentifiers.Count > 0)
            {
                return m_UsedIdentifiers.Contains(name);
            }

            // if the parent doesn't want to check using X-Trace default to true
            if (!IsPrinting)
                return true;

            if (!m_UsedChartFieldsCache.Contains(name))
                m_UsedChartFieldsCache.Add(name, _LlPrintIsChartFieldUsed(m_hJob, name) == 1);

            return (bool)m_UsedChartFieldsCache[name];
        }

        /// <summary>
        /// Gets the contents of a single chart field.
        /// </summary>
        /// <param name="name">Field</param>
        /// <returns>Contents</returns>
        public string LlGetChartFieldContents(string name)
        {
            StringBuilder sbBuffer = new StringBuilder(m_BufferSize);
            LLException.CheckReturn(_LlGetChartFieldContents(m_hJob, name, sbBuffer, sbBuffer.Capacity));
            return sbBuffer.ToString();
        }

        /// <summary>
        /// Reads the first available enum field of chart owned fields. This function only works with project-local enum variables, and not those defined by a collection or COM object.
        /// </summary>
        /// <param name="flags">Type</param>
        /// <returns>Position indicator</returns>
        public int LlEnumGetFirstChartField(int flags)
        {
            return _LlEnumGetFirstChartField(m_hJob, flags);
        }
        #endregion

        #region Overloaded Printer-Related Functions

        /// <summary>
        /// Substitutes the defined printer, opt. an structure in a certain project (.lst, .lbl, ...) without loading the project.
        /// </summary>
        /// <param name="projectType">Project type</param>
        /// <param name="projectFile">Project filename</param>
        /// <param name="printerIndex">Printer index</param>
        /// <param name="printerName">Printer name</param>
        /// <param name="printerSettings">Printer settings</param>
        public void LlSetPrinterInPrinterFile(LlProject projectType, string projectFile, LlPrinterIndex printerIndex, string printerName, DEVMODE printerSettings)
        {
            int retVal;

            if (printerSettings != null)
            {
                // The buffer is sized from the marshalled DEVMODE and freed right after the call.
                IntPtr handle = Marshal.AllocHGlobal(Marshal.SizeOf(printerSettings));
                Marshal.StructureToPtr(printerSettings, handle, false);
                retVal = _LlSetPrinterInPrinterFile(m_hJob, (int)projectType, projectFile, (int)printerIndex, printerName, handle);
                Marshal.FreeHGlobal(handle);
            }
            else
            {
                // Without settings only the printer name is changed; no device mode is passed.
                retVal = _LlSetPrinterInPrinterFile(m_hJob, (int)projectType, projectFile, (int)printerIndex, printerName, IntPtr.Zero);
            }

            // LL_ERR_PARAMETER becomes an LL_Parameter_Exception with a hint about the printer
            // name.
            if (retVal == LlConst.LL_ERR_PARAMETER)
                throw new LL_Parameter_Exception("Parameter error - check that printer exists and printer name is spelled correctly. Use the debug mode to determine the exact error.");
            else
                LLException.CheckReturn(retVal);
        }

        /// <summary>
        /// Substitutes the defined printer, opt. an structure in a certain project (.lst, .lbl, ...) without loading the project.
        /// </summary>
        /// <param name="projectType">Project type</param>
        /// <param name="projectFile">Project filename</param>
        /// <param name="printerIndex">Printer index</param>
        /// <param name="printerName">Printer name</param>
        /// <param name="printerSettings">Printer settings</param>
        public void LlSetPrinterInPrinterFile(LlProject projectType, string projectFile, LlPrinterIndex printerIndex, string printerName, int printerSettings)
        {
            // The int is passed as a raw pointer value; 0 passes no device mode.
            LLException.CheckReturn(_LlSetPrinterInPrinterFile(m_hJob, (int)projectType, projectFile, (int)printerIndex, printerName, new IntPtr(printerSettings)));
        }

        /// <summary>
        /// Substitutes the defined printer, opt. an structure in a certain project (.lst, .lbl, ...) without loading the project.
        /// </summary>
        /// <param name="projectType">Project type</param>
        /// <param name="projectFile">Project filename</param>
        /// <param name="printerName">Printer name</param>
        public void LlSetPrinterInPrinterFile(LlProject projectType, string projectFile, string printerName)
        {
            // Applies the printer to LlPrinterIndex.AllPages.
            LlSetPrinterInPrinterFile(projectType, projectFile, LlPrinterIndex.AllPages, printerName);
        }

        /// <summary>
        /// Substitutes the defined printer, opt. an structure in a certain project (.lst, .lbl, ...) without loading the project.
        /// </summary>
        /// <param name="projectType">Project type</param>
        /// <param name="projectFile">Project filename</param>
        /// <param name="printerIndex">Printer index</param>
        /// <param name="printerName">Printer name</param>
        public void LlSetPrinterInPrinterFile(LlProject projectType, string projectFile, LlPrinterIndex printerIndex, string printerName)
        {
            LLException.CheckReturn(_LlSetPrinterInPrinterFile(m_hJob, (int)projectType, projectFile, (int)printerIndex, printerName, IntPtr.Zero));
        }

        /// <summary>
        /// Substitutes the defined printer, opt. an structure in a certain project (.lst, .lbl, ...) without loading the project.
        /// </summary>
        /// <param name="projectType">Project type</param>
        /// <param name="projectFile">Project filename</param>
        /// <param name="printerSettings">Printer settings</param>
        public void LlSetPrinterInPrinterFile(LlProject projectType, string projectFile, PrinterSettings printerSettings)
        {
            LlSetPrinterInPrinterFile(projectType, projectFile, LlPrinterIndex.AllPages, printerSettings);
        }

        /// <summary>
        /// Substitutes the defined printer, opt. an structure in a certain project (.lst, .lbl, ...) without loading the project.
        /// </summary>
        /// <param name="projectType">Project type</param>
        /// <param name="projectFile">Project filename</param>
        /// <param name="printerSettings">Printer settings</param>
        /// <param name="pageSettings">Page Settings</param>
        public void LlSetPrinterInPrinterFile(LlProject projectType, string projectFile, PrinterSettings printerSettings, PageSettings pageSettings)
        {
            LlSetPrinterInPrinterFile(projectType, projectFile, LlPrinterIndex.AllPages, printerSettings, pageSettings);
        }

        /// <summary>
        /// Substitutes the defined printer, opt. an structure in a certain project (.lst, .lbl, ...) without loading the project.
        /// </summary>
        /// <param name="projectType">Project type</param>
        /// <param name="projectFile">Project filename</param>
        /// <param name="printerIndex"></param>
        /// <param name="printerSettings">Printer settings</param>
        public void LlSetPrinterInPrinterFile(LlProject projectType, string projectFile, LlPrinterIndex printerIndex, PrinterSettings printerSettings)
        {
            // GetHdevmode hands the caller a global memory handle; it is locked for the call, then
            // unlocked and freed in finally even if the call throws.
            IntPtr hDevMode = printerSettings.GetHdevmode();
            IntPtr ptrDevMode = GlobalLock(hDevMode);
            try
            {
                LLException.CheckReturn(_LlSetPrinterInPrinterFile(m_hJob, (int)projectType, projectFile, (int)printerIndex, printerSettings.PrinterName, ptrDevMode));
            }
            finally
            {
                GlobalUnlock(hDevMode);
                GlobalFree(hDevMode);
            }
        }

        /// <summary>
        /// Substitutes the defined printer, opt. an structure in a certain project (.lst, .lbl, ...) without loading the project.
        /// </summary>
        /// <param name="projectType">Project type</param>
        /// <param name="projectFile">Project filename</param>
        /// <param name="printerIndex">Printer index</param>
        /// <param name="printerSettings">Printer settings</param>
        /// <param name="pageSettings">Page Settings</param>
        public void LlSetPrinterInPrinterFile(LlProject projectType, string projectFile, LlPrinterIndex printerIndex, PrinterSettings printerSettings, PageSettings pageSettings)
        {
            // As above, with the device mode built from the page settings as well.
            IntPtr hDevMode = printerSettings.GetHdevmode(pageSettings);
            IntPtr ptrDevMode = GlobalLock(hDevMode);
            try
            {
                LLException.CheckReturn(_LlSetPrinterInPrinterFile(m_hJob, (int)projectType, projectFile, (int)printerIndex, printerSettings.PrinterName, ptrDevMode));
            }
            finally
            {
                GlobalUnlock(hDevMode);
                GlobalFree(hDevMode);
            }
        }

        #endregion




        /// <summary>
        /// Registers a callback function used to notify the application of certain printing progress events and certain other operations. 
        /// </summary>
        /// <param name="callback">Callback handler</param>
        public void LlSetNotificationCallback(LlCallbackHandler callback)
        {
            // The engine keeps the delegate as a function pointer, so it must stay referenced
            // while the job is open or it may be collected. Dispose passes null before closing the
            // job.
            _LlSetNotificationCallback(m_hJob, callback);
        }
        /// <summary>
        /// Creates a new structure referenced via a handle to be used
        /// </summary>
        /// <returns>Handle</returns>
        public int LlRTFCreateObject()
        {
            // The RTF handle is returned unchecked; release it with LlRTFDeleteObject.
            return _LlRTFCreateObject(m_hJob);
        }

        /// <summary>
        /// Deletes an RTF editor structure created by a call to LlRTFCreateObject( ).
        /// </summary>
        /// <param name="objectInstance">Handle</param>
        public void LlRTFDeleteObject(int objectInstance)
        {
            _LlRTFDeleteObject(m_hJob, objectInstance);
        }

        /// <summary>
        /// Assigns non formatted text to the RTF structure. Use the Intrinsic Functions escape sequences to enter line breaks or fixed tabs as non-printable characters (much like with the .cpl COMMA files).
        /// </summary>
        /// <param name="objectInstance">Handle</param>
        /// <param name="text">Text</param>
        public void LlRTFSetText(int objectInstance, string text)
        {
            // The result code is not checked here.
            _LlRTFSetText(m_hJob, objectInstance, text);
        }

        /// <summary>
        /// Returns the formatted contents of a RTF structure as Rich text, plain text, or with field contents expanded. This function will return a zero-length string if there is nothing to return.
        /// </summary>
        /// <param name="objectInstance">Handle</param>
        /// <param name="textMode">Text</param>
        /// <param name="contentMode">Content</param>
        /// <returns>Result</returns>
        public string LlRTFGetText(int objectInstance, LlRTFTextMode textMode, LlRTFContentMode contentMode)
        {
            // Plain text sets RTFGETTEXT_PLAIN; Normal content adds RTFGETTEXT_NO_VARIABLES. Rich
            // text with any other content mode sends 0.
            int flags = 0;
            if (textMode == LlRTFTextMode.Plain)
                flags = (int)LlRTFGetTextFlags.RTFGETTEXT_PLAIN;

            if (contentMode == LlRTFContentMode.Normal)
                flags |= (int)LlRTFGetTextFlags.RTFGETTEXT_NO_VARIABLES;

            return LlRTFGetText(objectInstance, flags);
        }

        /// <summary>
        /// Returns the formatted contents of a RTF structure as Rich text, plain text, or with field contents expanded. This function will return a zero-length string if there is nothing to return.
        /// </summary>
        /// <param name="objectInstance">Handle</param>
        /// <param name="flags">Flags</param>
        /// <returns>Result</returns>
        public string LlRTFGetText(int objectInstance, int flags)
        {
            // One extra character for the terminating null: a text length of 10 gets a buffer of
            // 11.
            int neededLength = _LlRTFGetTextLength(m_hJob, objectInstance, flags);

            StringBuilder sbBuffer = new StringBuilder(neededLength + 1);
            LLException.CheckReturn(_LlRTFGetText(m_hJob, objectInstance, flags, sbBuffer, sbBuffer.Capacity));
            return sbBuffer.ToString();
        }

        /// <summary>
        /// Launches the RTF editor associated with the current project.
        /// </summary>
        /// <param name="objectInstance">Handle</param>
        /// <param name="windowHandle">Parent window</param>
        /// <param name="hDC">Printer Emulation DC</param>
        /// <param name="projectType">Type</param>
        /// <param name="modal">True/False</param>
        /// <returns>Return</returns>
        public int LlRTFEditObject(int objectInstance, IntPtr windowHandle, IntPtr hDC, LlProject projectType, bool modal)
        {
            // The editor's result is returned unchecked.
            return _LlRTFEditObject(m_hJob, objectInstance, windowHandle, hDC, (int)projectType, modal);
        }

        /// <summary>
        /// Copies the RTF formatted content of the object into the Windows Clipboard 
        /// </summary>
        /// <param name="objectInstance">Handle</param>
        public void LlRTFCopyToClipboard(int objectInstance)
        {
            _LlRTFCopyToClipboard(m_hJob, objectInstance);
        }

        /// <summary>
        /// Prints an RTF object onto a Windows device.
        /// </summary>
        /// <param name="objectInstance">Handle</param>
        /// <param name="hDC">Destination DC</param>
        /// <param name="rect">Area</param>
        /// <param name="restart">Restart?</param>
        /// <param name="state">State</param>
        /// <returns></returns>
        public void LlRTFDisplay(int objectInstance, IntPtr hDC, RECT rect, bool restart, IntPtr state)
        {
            // Freed right after the call; the result of the display call is not checked.
            IntPtr rcPtr = Marshal.AllocHGlobal(16);
            Marshal.StructureToPtr(rect, rcPtr, false);
            _LlRTFDisplay(m_hJob, objectInstance, hDC, rcPtr, restart, state);
            Marshal.FreeHGlobal(rcPtr);
        }

        /// <summary>
        /// Switches internal actions off in no-option RTF editor mode.
        /// </summary>
        /// <param name="objectInstance">Handle</param>
        /// <param name="controlID"></param>
        public void LlRTFEditorProhibitAction(int objectInstance, int controlID)
        {
            _LlRTFEditorProhibitAction(m_hJob, objectInstance, controlID);
        }

        /// <summary>
        /// Switches internal actions off in no-option RTF editor mode.
        /// </summary>
        /// <param name="objectInstance">Handle</param>
        /// <param name="action">Actions</param>
        public void LlRTFEditorProhibitAction(int objectInstance, LlRTFEditorAction action)
        {
            _LlRTFEditorProhibitAction(m_hJob, objectInstance, (int)action);
        }

        #region Crosstab-Methods
        /// <summary>
        /// Returns the amount of crosstab fields left to print out to the current vertical or horizontal remaining space on the page. 
        /// </summary>
        /// <param name="fieldName">Field</param>
        /// <param name="dimension">Dimension index</param>
        /// <returns>Number of fields</returns>
        public int LlPrintGetRemainingSpacePerTable(string fieldName, int dimension)
        {
            return _LlPrintGetRemainingSpacePerTable(m_hJob, fieldName, dimension);
        }
        #endregion

        #region Project-Parameter methods
        /// <summary>
        /// Modifies the default value of a given project parameter.
        /// </summary>
        /// <param name="parameter">Parameter name; refer to the LLParameter intrinsic function.</param>
        /// <param name="value">New value as NULL-terminated unicode string</param>
        /// <param name="flags">Flags</param>
        public void LlSetDefaultProjectParameter(string parameter, string value, LlProjectParameterFlag flags)
        {
            LLException.CheckReturn(_LlSetDefaultProjectParameter(m_hJob, parameter, value, (int)flags));
        }

        /// <summary>
        /// Gets the default value of a given project parameter
        /// </summary>
        /// <param name="parameter">Parameter name; refer to the LLParameter intrinsic function.</param>
        /// <param name="flags">Flags</param>
        /// <returns>Value as NULL-terminated unicode string</returns>
        public string LlGetDefaultProjectParameter(string parameter, ref LlProjectParameterFlag flags)
        {
            StringBuilder sbBuffer = new StringBuilder(m_BufferSize);
            int iFlags = (int)flags; // flags as int

            // flags goes in and comes back updated.
            LLException.CheckReturn(_LlGetDefaultProjectParameter(m_hJob, parameter, sbBuffer, sbBuffer.Capacity, ref iFlags));

            flags = (LlProjectParameterFlag)iFlags;

            return sbBuffer.ToString();

        }

        /// <summary>
        /// Modifies the value of a given project parameter. 
        /// </summary>
        /// <param name="parameter">Parameter name; refer to the LLParameter intrinsic function.</param>
        /// <param name="value">New value as NULL-terminated unicode string</param>
        /// <param name="flags">Flags</param>
        public void LlPrintSetProjectParameter(string parameter, string value, LlProjectParameterFlag flags)
        {
            LLException.CheckReturn(_LlPrintSetProjectParameter(m_hJob, parameter, value, (int)flags));
        }

        /// <summary>
        /// Gets the value of a given project parameter. 
        /// </summary>
        /// <param name="parameter">Parameter name; refer to the LLParameter intrinsic function.</param>
        /// <param name="evaluated">Evaluate?</param>
        /// <param name="flags">Flags</param>
        /// <returns>Value as  NULL-terminated unicode string</returns>
        public string LlPrintGetProjectParameter(string parameter, bool evaluated, LlProjectParameterFlag flags)
        {
            StringBuilder sbBuffer = new StringBuilder(m_BufferSize);
            // evaluated is sent as 1 or 0.
            LLException.CheckReturn(_LlPrintGetProjectParameter(m_hJob, parameter, evaluated ? 1 : 0, sbBuffer, sbBuffer.Capacity, (int)flags));
            return sbBuffer.ToString();
        }
        #endregion

        #region Database Structure Definition Methods

        /// <summary>
        /// Defines a fieldset in the internal dictionary.
        /// </summary>
        /// <param name="tableName">Table name</param>
        public void LlDbAddTable(string tableName)
        {
            // A null table name is passed on with an empty display name; otherwise m_Parent's
            // dictionary supplies the display name.
            string displayName = String.Empty;

            if (tableName != null)
                displayName = m_Parent.Dictionary.Tables.GetItemDisplayName(tableName);

            LLException.CheckReturn(_LlDbAddTable(m_hJob, tableName, displayName));
        }

        /// <summary>
        /// Defines the master fieldset.
        /// </summary>
        /// <param name="tableName">Table name</param>
        public void LlDbSetMasterTable(string tableName)
        {
            LLException.CheckReturn(_LlDbSetMasterTable(m_hJob, tableName));
        }

        /// <summary>
        /// Defines a relation between two fieldsets.
        /// </summary>
        /// <param name="tableName">Table name</param>
        /// <param name="parentTableName">Parent table</param>
        /// <param name="relationName">Relation name</param>
        public void LlDbAddTableRelation(string tableName, string parentTableName, string relationName)
        {
            string displayName = String.Empty;

            // A null relation name gets an empty display name; otherwise the dictionary supplies
            // it.
            if (relationName != null)
                displayName = m_Parent.Dictionary.Relations.GetItemDisplayName(relationName);

            LLException.CheckReturn(_LlDbAddTableRelation(m_hJob, tableName, parentTableName, relationName, displayName));
        }

        internal void LlDbAddTableSortOrder(string tableName, string sortOrderName, string sortOrderDisplayName)
        {

            string displayName = String.Empty;

            if (sortOrderName != null)
                displayName = m_Parent.Dictionary.SortOrders.GetItemDisplayName(sortOrderName);

            // The dictionary name wins; the given name is used only when the dictionary has none.
            // Dictionary "" and argument "By date" sends "By date".
            sortOrderDisplayName = displayName.Length == 0 ? sortOrderDisplayName : displayName;

            LLException.CheckReturn(_LlDbAddTableSortOrder(m_hJob, tableName, sortOrderName, sortOrderDisplayName));
        }

        /// <summary>
        /// Defines a sort order for a table.
        /// </summary>
        /// <param name="tableName">Table name</param>
        /// <param name="sortOrderName">Sort order name</param>
        public void LlDbAddTableSortOrder(string tableName, string sortOrderName)
        {
            // Passes an empty display name, so only the dictionary can supply one.
            LlDbAddTableSortOrder(tableName, sortOrderName, String.Empty);
        }

        /// <summary>
        /// Returns the current data source table.
        /// </summary>
        /// <param name="CompletePath">Full path?</param>
        /// <returns>Table</returns>
        public string LlPrintDbGetCurrentTable(bool CompletePath)
        {
            StringBuilder sbBuffer = new StringBuilder(m_BufferSize);
            LLException.CheckReturn(_LlPrintDbGetCurrentTable(m_hJob, sbBuffer, sbBuffer.Capacity, CompletePath));
            return sbBuffer.ToString();
        }

        /// <summary>
        /// Returns the current data source table as its local name.
        /// </summary>
        /// <returns>Table</returns>
        public string LlPrintDbGetCurrentTable()
        {
            // The local name, not the full path.
            return this.LlPrintDbGetCurrentTable(false);
        }

        /// <summary>
        /// Returns the current data source table relation.
        /// </summary>
        /// <returns>Relation</returns>
        public string LlPrintDbGetCurrentTableRelation()
        {
            StringBuilder sbBuffer = new StringBuilder(m_BufferSize);
            LLException.CheckReturn(_LlPrintDbGetCurrentTableRelation(m_hJob, sbBuffer, sbBuffer.Capacity));
            return sbBuffer.ToString();
        }

        /// <summary>
        /// Returns the current data source table sortorder.
        /// </summary>
        /// <returns>Sort order</returns>
        public string LlPrintDbGetCurrentTableSortOrder()
        {
            StringBuilder sbBuffer = new StringBuilder(m_BufferSize);
            LLException.CheckReturn(_LlPrintDbGetCurrentTableSortOrder(m_hJob, sbBuffer, sbBuffer.Capacity));
            return sbBuffer.ToString();
        }

        /// <summary>
        /// Returns the number of root tables in the current table dictionary.
        /// </summary>
        /// <returns>Count</returns>
        public int LlPrintDbGetRootTableCount()
        {
            // Returned unchecked.
            return _LlPrintDbGetRootTableCount(m_hJob);
        }

        #endregion

        /// <summary>
        /// Returns the set of used names as a semicolon-separated list using Hungarian-naming. This function is interesting only in the context of the LL Optimizer.
        /// </summary>
        /// <param name="projectFile">File</param>
        /// <returns>List</returns>
        public ArrayList LlGetUsedIdentifiers(string projectFile)
        {
            ArrayList outList = new ArrayList();
            // Starts with 32768 characters; only LL_ERR_BUFFERTOOSMALL triggers a sizing call.
            int bufferSize = 32768;

            StringBuilder buf = new StringBuilder(bufferSize);
            int ret = _LlGetUsedIdentifiers(m_hJob, projectFile, buf, buf.Capacity);

            if (ret == LlConst.LL_ERR_BUFFERTOOSMALL)
            {
                // With a null buffer and size 0 the result is taken as the needed size.
                bufferSize = _LlGetUsedIdentifiers(m_hJob, projectFile, null, 0);
                buf.Capacity = bufferSize;
                LLException.CheckReturn(_LlGetUsedIdentifiers(m_hJob, projectFile, buf, buf.Capacity));
            }
            else
                LLException.CheckReturn(ret);

            string identifiers = buf.ToString();

            // No identifiers gives an empty list, never null.
            if (identifiers == null || identifiers.Length == 0)
                return outList;

            // A trailing ';' is cut so Split adds no empty entry: "a;b;" gives ["a", "b"]. Only
            // one trailing ';' is removed.
            if (identifiers.EndsWith(";"))
                identifiers = identifiers.Substring(0, identifiers.Length - 1);

            // Lower-cased to match the lookups in the Is*Used methods.
            if (m_Parent.VarsCaseSensitive == false)
                identifiers = identifiers.ToLower();

            outList.AddRange(identifiers.Split(';'));

            return outList;
        }

        /// <summary>
        /// Disallows editing formulas directly in designer.
        /// </summary>
        /// <param name="objectName">Object</param>
        public void LlDesignerProhibitEditingObject(string objectName)
        {
            LLException.CheckReturn(_LlDesignerProhibitEditingObject(m_hJob, objectName));
        }

        /// <summary>
        /// Opens a formula editor.
        /// </summary>
        /// <param name="handle">Parent</param>
        /// <param name="formulaText">Contents</param>
        /// <param name="returnType">Type</param>
        /// <param name="title">Title</param>
        /// <param name="useFields">Fields?</param>
        public void LlDlgEditLine(IntPtr handle, ref string formulaText, LlFieldType returnType, string title, bool useFields)
        {
            LlDlgEditLine(handle, ref formulaText, (int)returnType, title, useFields);
        }

        /// <summary>
        /// Opens a formula editor.
        /// </summary>
        /// <param name="handle">Parent</param>
        /// <param name="formulaText">Contents</param>
        /// <param name="returnType">Type</param>
        /// <param name="title">Title</param>
        /// <param name="useFields">Fields?</param>
        public void LlDlgEditLine(IntPtr handle, ref string formulaText, int returnType, string title, bool useFields)
        {
            // Saved, and set to 1 only when useFields is true.
            int saveAddVarsToFields = this.LlGetOption(LlOption.AddVarsToFields);
            if (useFields)
                this.LlSetOption(LlOption.AddVarsToFields, 1);

            StringBuilder buf = new StringBuilder(formulaText, m_BufferSize);
            int ret = _LlDlgEditLineEx(m_hJob, handle, buf, buf.Capacity, returnType, title, useFields, 0);
            // Restored before CheckReturn, so an error code does not leave the option changed.
            if (useFields)
                this.LlSetOption(LlOption.AddVarsToFields, saveAddVarsToFields);

            // The edited text is copied back even when the dialog reports an error.
            formulaText = buf.ToString();

            LLException.CheckReturn(ret);
        }


        #region Project and DOM Methods
        public int LlProjectOpen(LlProject projectType, string projectFile, int flags)
        {
            // Pairs with RemoveLLXBase(false) in LlProjectClose or LlPrintEnd(int).
            if (m_Parent != null)
                m_Parent.UpdateLLXBase(false);

            if (m_Parent != null && m_Parent.DataSource != null)
            {
                // The data structure is passed only for list projects bound to a DataSet or
                // DataViewManager with AdvancedDataBinding and an auto master mode; otherwise
                // fields and variables are auto-defined.
                if (m_Parent.AdvancedDataBinding && (m_Parent.DataSource is System.Data.DataSet || m_Parent.DataSource is System.Data.DataViewManager) && projectType == LlProject.List && m_Parent.AutoMasterMode != LlAutoMasterMode.None)
                {
                    m_Parent.PassDataStructure();
                }
                else
                {
                    // Variables are always defined here; fields only for list projects.
                    m_Parent.IsAutoDefineMode = true;
                    m_Parent.InitDataBinding(true);
                    
                    // auto-define field and variables
                    m_Parent.OnAutoDefineVariables(new DefineElementsEventArgs(0, true, 0, false, false));
                    if (projectType == LlProject.List)
                        m_Parent.OnAutoDefineFields(new DefineElementsEventArgs(0, true, 0, false, false));
                }
            }

            // Data is defined before the project opens; the checked code is also returned.
            int retVal = _LlProjectOpen(m_hJob, (int)projectType, projectFile, flags);
            LLException.CheckReturn(retVal);
            return retVal;
        }

        public void LlProjectSave(string projectFile)
        {
            LLException.CheckReturn(_LlProjectSave(m_hJob, projectFile));
        }

        public void LlProjectClose()
        {
            int retVal = _LlProjectClose(m_hJob);

            // Runs before CheckReturn, so the LLX base is removed even when closing fails.
            if (m_Parent != null)
                m_Parent.RemoveLLXBase(false);

            LLException.CheckReturn(retVal);
        }

        internal int LlDomGetProject()
        {
            int hProjectObject = 0;
            LLException.CheckReturn(_LlDomGetProject(m_hJob, ref hProjectObject));
            return hProjectObject;
        }

        internal string LlDomGetProperty(int domObject, string propertyName)
        {
            // alloc at least 1k
            StringBuilder buffer = new StringBuilder(1024);

            // call dom get property
            int result = _LlDomGetProperty(domObject, propertyName, buffer, 1024);

            // Zero is success; LL_ERR_BUFFERTOOSMALL triggers a sizing call; any other code goes
            // to CheckReturn, and if that returns, the result is an empty string.
            if (result == 0)
            {
                // success
                return buffer.ToString();
            }
            else if (result == LlConst.LL_ERR_BUFFERTOOSMALL)
            {
                // call with NULL buffer to determine buffer size
                result = _LlDomGetProperty(domObject, propertyName, null, 0);

                // alloc the required buffer size
                buffer.EnsureCapacity(result);

                // The size from the sizing call is passed as the buffer length.
                LLException.CheckReturn(_LlDomGetProperty(domObject, propertyName, buffer, result));

                return buffer.ToString();
            }
            else
            {
                LLException.CheckReturn(result);
            }

            return String.Empty;
        }

        internal bool ObjectExists(int domObject, string objectName)
        {
            int subObject = 0;

            int result = _LlDomGetObject(domObject, objectName, ref subObject);

            // Any non-negative code counts as present; nothing is thrown.
            return result >= 0;
        }

        internal bool PropertyExists(int domObject, string propertyName)
        {
            // Asks only for the needed size; a non-negative result means the property exists.
            int result = _LlDomGetProperty(domObject, propertyName, null, 0);
            return result >= 0;
        }

        internal void LlDomSetProperty(int domObject, string propertyName, string propertyValue)
        {
            LLException.CheckReturn(_LlDomSetProperty(domObject, propertyName, propertyValue));
        }

        internal int LlDomGetObject(int domObject, string objectName)
        {
            int subObject = 0;
            LLException.CheckReturn(_LlDomGetObject(domObject, objectName, ref subObject));
            return subObject;
        }

        internal int LlDomGetSubObjectCount(int domObject)
        {
            int count = 0;
            LLException.CheckReturn(_LlDomGetSubObjectCount(domObject, ref count));
            return count;
        }

        internal int LlDomGetSubObject(int domObject, int index)
        {
            int subObject = 0;
            LLException.CheckReturn(_LlDomGetSubObject(domObject, index, ref subObject));
            return subObject;
        }

        internal int LlDomCreateSubObject(int domObject, int index, string objectType)
        {
            int subObject = 0;
            LLException.CheckReturn(_LlDomCreateSubObject(domObject, index, objectType, ref subObject));
            return subObject;
        }

        internal void LlDomDeleteSubObject(int domObject, int index)
        {
            LLException.CheckReturn(_LlDomDeleteSubObject(domObject, index));
        }
        #endregion

        #region Misc Methods
        public void LlAssociatePreviewControl(IntPtr controlHandle, int flags)
        {
            LLException.CheckReturn(_LlAssociatePreviewControl(m_hJob, controlHandle, flags));
        }

        public string LlGetErrortext(int errorCode)
        {
            StringBuilder sbBuffer = new StringBuilder(m_BufferSize);
            LLException.CheckReturn(_LlGetErrortext(errorCode, sbBuffer, sbBuffer.Capacity));
            return sbBuffer.ToString();
        }

        internal void LlDesignerInvokeAction(int menuId)
        {
            LLException.CheckReturn(_LlDesignerInvokeAction(m_hJob, menuId));
        }

        internal void LlDesignerRefreshWorkspace()
        {
            LLException.CheckReturn(_LlDesignerRefreshWorkspace(m_hJob));
        }

        internal bool LlDesignerFileOpen(string fileName, int flags)
        {
            try
            {
                // Only an LL_Expression_Exception becomes false; every other exception propagates.
                LLException.CheckReturn(_LlDesignerFileOpen(m_hJob, fileName, flags));
                return true;
            }
            catch (LL_Expression_Exception)
            {
                return false;
            }
        }

        internal void LlDesignerFileSave(int flags)
        {
            LLException.CheckReturn(_LlDesignerFileSave(m_hJob, flags));
        }

        internal void LlDesignerAddAction(int actionID, int flags, string menuText, string menuHierarchy, string tooltipText, int iconId, int voidPointer)
        {
            LLException.CheckReturn(_LlDesignerAddAction(m_hJob, actionID, flags, menuText, menuHierarchy, tooltipText, iconId, voidPointer));
        }

        internal void LlDesignerSetOptionString(int option, string value)
        {
            LLException.CheckReturn(_LlDesignerSetOptionString(m_hJob, option, value));
        }

        internal string LlDesignerGetOptionString(int option)
        {
            StringBuilder buffer = new StringBuilder(m_BufferSize);
            LLException.CheckReturn(_LlDesignerGetOptionString(m_hJob, option, buffer, buffer.Capacity));
            return buffer.ToString();
        }

        /// <summary>
        /// Gets the value of a given project parameter without loading the project.
        /// </summary>
        /// <param name="projectFile">Project name</param>
        /// <param name="parameter">Parameter</param>
        /// <returns>Parameter vaue</returns>
        public string LlGetProjectParameter(string projectFile, string parameter)
        {
            // The first call, with a null buffer, returns the needed size; it is checked and used
            // as the capacity for the second.
            int bufferSize = LLException.CheckReturn(_LlGetProjectParameter(m_hJob, projectFile, parameter, null, 0));
            StringBuilder buffer = new StringBuilder(bufferSize);

            LLException.CheckReturn(_LlGetProjectParameter(m_hJob, projectFile, parameter, buffer, buffer.Capacity));

            return buffer.ToString();
        }

        /// <summary>
        /// Converts a memory region containing a Storage, optionally with compression, into a base64-encoded NULL-terminated string.
        /// </summary>
        /// <param name="start">Start of struture</param>
        /// <param name="size">Size</param>
        /// <param name="withCompression">Compression?</param>
        /// <returns>base64</returns>
        internal static string LlConvertBLOBToString(IntPtr start, int size, bool withCompression)
        {
            // Same two-call pattern: size first, then the filled buffer.
            int needBufferSize = _LlConvertBLOBToString(start, size, null, 0, withCompression);
            StringBuilder result = new StringBuilder(needBufferSize);
            LLException.CheckReturn(_LlConvertBLOBToString(start, size, result, result.Capacity, withCompression));
            return result.ToString();
        }


        #endregion


        #region Properties
        /// <summary>
        /// Gets the internal Job-Handle used by the component. Important: Property changes if Language property is changed.
        /// </summary>
        [Browsable(false), Description("Gets the internal Job-Handle used by the component. Important: Property changes if Language property is changed.")]
        public int Handle
        {
            // -1 while no job is open.
            get { return m_hJob; }
        }

        /// <summary>
        /// Returns if the component is currently printing.
        /// </summary>
        [Browsable(false), Description("Returns if the component is currently printing.")]
        public bool IsPrinting
        {
            // True from a successful print start until any LlPrintEnd.
            get { return m_bPrintingActive; }
        }

        #endregion

    }
}
