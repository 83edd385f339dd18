/*
 * Wraps a native reporting core (LlCore) in a Windows Forms component that opens the Designer,
 * prints, previews and exports projects. Data comes either from the host's
 * DefineVariables/DefineFields handlers or from a bound DataSet, DataViewManager, DataTable or
 * other source. The public Design and Print overloads fill in defaults and funnel into one
 * overload each. That overload picks SimpleDesign/SimplePrint when no DataSource is set, and
 * AutoDesign/AutoPrint otherwise; the auto paths run either a relational walk (PassDataStructure,
 * PrintDataView, DefineData) or a record cursor (OnAutoDefineVariables/OnAutoDefineFields). Most
 * option properties read and write the core's option store directly, and the Language setter
 * reopens the core job and writes them back. Native notifications arrive in GeneralLlCallback,
 * while the Core property sends worker-thread calls to a second core during a Designer preview.
 */
namespace evrilix.ListLabel14
{
	using System;
	using System.Drawing;
	using System.Runtime.InteropServices;
	using System.ComponentModel;
	using System.ComponentModel.Design;
	using System.Drawing.Design;
	using System.Data;
	using System.Collections;
	using System.Security.Permissions;
	using System.Windows.Forms;

	using Microsoft.Win32;

	using evrilix.ListLabel14.Design;
	using System.Collections.Specialized;
	using System.Diagnostics;

	/// <summary>
	/// Registered as a designable component, and also exposes the two designer enumeration
	/// interfaces so the core can pull the custom designer functions and objects one item per call
	/// through the explicit Next implementations below.
	/// </summary>
	[ToolboxBitmap(typeof(resfinder),"listlabel14unicode.ListLabel.bmp")]
	[CLSCompliant(true)]
	[DefaultProperty("DataSource"), DefaultEvent("DefineFields")]
	[ToolboxItem(true)] 
	[DesignerCategory("Component")]
	[Description("The main component used for printing, designing and exporting.")]
	[Designer(typeof(ListLabelDesigner))]
	[DesignTimeVisible(true)]
	public class ListLabel : Component, IDesignerFunctionEnumeration, IDesignerObjectEnumeration
	{
		#region *** categories for properties ***

		/// <summary>
		/// Category attribute for the property grid that supplies German texts for the category
		/// constants and otherwise returns null, so CategoryAttribute falls back to the English
		/// constant passed to the constructor.
		/// </summary>
		protected class LlCategoryAttribute : CategoryAttribute
		{
			#region *** constructor ***

			public LlCategoryAttribute(string category) : base(category)
			{
			}

			#endregion *** constructor ***

			#region *** overridden methods ***

			/// <summary>
			/// Called by CategoryAttribute with the English key; only the UI culture, not the
			/// core's language setting, decides the result.
			/// </summary>
			protected override string GetLocalizedString(string value)
			{
				// ThreeLetterWindowsLanguageName is "DEU" for German cultures; for any other
				// culture, and for a key not in the switch, the method reaches return null below.
				string Culture = System.Threading.Thread.CurrentThread.CurrentUICulture.ThreeLetterWindowsLanguageName;
				if (Culture == "DEU")
				{
					switch (value)
					{
						case CategoryPrintDesign:
							return "Print & Design Methoden";
						case CategoryDesigner:
							return CategoryDesigner;
						case CategoryPreview:
							return "Vorschau";
						case CategoryPrint:
							return "Druck";
						case CategoryRepres:
							return "Ersetzungscodes";
						case CategoryConfigurations:
							return "Konfigurationen";
						case CategoryData:
							return "Daten";
					}
				}
				// A null result makes CategoryAttribute show the key itself, so English category
				// names need no entries here.
				return null;
			}

			#endregion *** overridden methods ***
		}
		#endregion *** categories for properties ***

		/// <summary>
		/// Maps user-object names to DrawUserObjectHandler delegates; GeneralLlCallback looks up
		/// the lower-cased name from the core, so only lower-case keys can ever match, and a match
		/// is called instead of the DrawUserObject event.
		/// </summary>
		internal System.Collections.Hashtable UserObjects = new System.Collections.Hashtable();
		/// <summary>
		/// Same lookup scheme as UserObjects, but for EditUserObjectHandler delegates that
		/// GeneralLlCallback calls instead of the EditUserObject event.
		/// </summary>
		internal System.Collections.Hashtable UserObjectsDialogs = new System.Collections.Hashtable();

		#region *** constants ***

		/// <summary>
		/// These strings are both the English category names shown in the property grid and the
		/// case labels in LlCategoryAttribute.GetLocalizedString, so changing one changes the
		/// lookup key for its German text too.
		/// </summary>
		private const String CategoryPrintDesign = "Print & Design methods";
		private const String CategoryDesigner = "Designer";
		private const String CategoryPreview = "Preview";
		private const String CategoryPrint = "Print";
		private const String CategoryRepres = "Representation Codes";
		private const String CategoryConfigurations = "Configurations";
		private const String CategoryData = "Data";

		protected const int OBJ_ENHMETAFILE = 13;
		protected const int OBJ_BITMAP = 7;

		#endregion *** constants ***

		#region *** private (instance) variables ***

		/// <summary>
		/// Set from DataSource (a DataSet, or the DataSet behind a DataViewManager) by
		/// PassDataStructure and AdvancedAutoPrint; the relational printing methods read tables and
		/// relations from it.
		/// </summary>
		private System.Data.DataSet m_oDataSet = null;
		/// <summary>
		/// Non-null only when DataSource is a DataViewManager; then views come from CreateDataView
		/// and child views take its per-table RowFilter, instead of using each table's DefaultView.
		/// The DataSource setter clears it.
		/// </summary>
		private System.Data.DataViewManager m_oDataViewManager = null;

		/// <summary>
		/// The delegate handed to the core as notification callback; holding it in a field keeps it
		/// reachable while the component lives, and GetCallback returns this same instance.
		/// </summary>
		protected LlCallbackHandler m_cb = null;
		/// <summary>
		/// Records whether the callback was registered with the core; the Language setter and
		/// Dispose read it to decide whether to detach the callback first.
		/// </summary>
		private bool m_EnableCallbacks = false;
		/// <summary>
		/// Any object; SimplePrint and AdvancedAutoPrint recognise PrintPreviewControl,
		/// PrintPreviewDialog, ListLabelDocument and ListLabelPreviewControl, and the Designer
		/// preview temporarily stores the string "LLDesignerPreview" here.
		/// </summary>
		private object m_PreviewControl = null;

		/// <summary>
		/// Cached copies of the two string options so their getters never query the core; the
		/// Language setter reads them to write them back after reopening the job.
		/// </summary>
		private String m_sLicensingInfo = String.Empty;
		private String m_sProjectPassword = String.Empty;

		private LlLanguage m_Language = LlLanguage.Default;
		/// <summary>
		/// Written to the core right before each LlJobOpen in the Language setter; Init overwrites
		/// this starting value with whatever the core reports after the defaults are applied.
		/// </summary>
		private int m_MaxRTFVersion = 0x0401;

		/// <summary>
		/// When false, the auto modes never take the relational branches, and DefineMasterRow skips
		/// the DataRow path and goes straight to records.
		/// </summary>
		private bool m_bAdvancedDataBinding = true;

		private LlDialog3DText m_Dialog3DText = LlDialog3DText.Texts_2D;
		private LlDialogBitmapButton m_DialogButtons = LlDialogBitmapButton.Without_Bitmaps;
		private LlDialogFrame m_DialogFrame = LlDialogFrame.Standard;
		private LlDialogMode m_DialogMode = LlDialogMode.Office2003;

		private LlDebug m_Debug = LlDebug.Disabled;

		/// <summary>
		/// Key/value pairs that SetExportOptions passes to the core after the print job has
		/// started; "Export.Target" is handled apart from the others.
		/// </summary>
		private ListLabelExportOptions m_ExportOptions = new ListLabelExportOptions();

		/// <summary>
		/// Keys of relations already followed during one DefineData walk; cleared at recursion
		/// level 0 so that cyclic relations do not recurse forever.
		/// </summary>
		private StringCollection m_VisitedRelations = new StringCollection();

		// Designer Workspace needs to be instantiated on-demand.
		ListLabelDesignerWorkspace internalDesignerWorkspace = null;

		/// <summary>
		/// Names of tables already registered with the core during PassDataStructure, so that
		/// DefineChildTables and the all-tables loop register each table only once.
		/// </summary>
		private ArrayList passedTables = new ArrayList();
		private string m_DataMember = String.Empty;
		/// <summary>
		/// The Auto* fields back the databound defaults that the shorter Design and Print overloads
		/// use when a DataSource is set.
		/// </summary>
		private string m_AutoDesignerFile = String.Empty;
		private LlPrintMode m_AutoDestination = LlPrintMode.Preview;
		private string m_AutoDialogTitle = String.Empty;
		private LlBoxType m_AutoBoxType = LlBoxType.StandardAbort;
		private LlAutoMasterMode m_AutoMasterMode = LlAutoMasterMode.AsFields;
		private LlProject m_AutoProjectType = LlProject.List;
		private bool m_AutoFileAlsoNew = true;
		private bool m_AutoShowPrintOptions = true;
		private bool m_AutoShowSelectFile = true;
		private bool autoDesignerPreview = true;

		/// <summary>
		/// Runs a Designer preview or export print on workerThread; AutoDesignerPrintJobHandler
		/// creates the thread and uses workerThread being non-null to tell whether a job was ever
		/// started.
		/// </summary>
		private ListLabelPrintWorker worker;
		private System.Threading.Thread workerThread;

		#endregion *** private instance variables ***

		#region *** gui controls and related events ***

		/// <summary>
		/// Raised by DefineRecord for every data item and passed as a delegate to
		/// FieldCollection.AddFromDataRow; handlers can rename, retype, change or suppress the
		/// field.
		/// </summary>
		[Description("This event will be called when a field is declared in the databound mode. The parameters are supplied By Reference so that they could be modified.")]
		[LlCategory(CategoryData)]
		public event AutoDefineElementHandler AutoDefineField;

		[LlCategory(CategoryData)]
		[Description("This event will be called when a variable is declared in the databound mode. The parameters are supplied By Reference so that they could be modified.")]
		public event AutoDefineElementHandler AutoDefineVariable;

		/// <summary>
		/// Raised before each table row is sent to the core in the databound paths, and once with
		/// the design flag set at the end of PassDataStructure.
		/// </summary>
		[Description("Will be called when a new table line is about to begin in the databound mode. Useful to define additional fields that could even be virtual (not from the database).")]
		[LlCategory(CategoryData)]
		public event AutoDefineNewLineHandler AutoDefineNewLine;

		/// <summary>
		/// Raised before each page is started and whenever the core reports that the current row
		/// must be repeated on a new page, so handlers can redefine page-level variables.
		/// </summary>
		[Description("Will be called when a new page is about to begin in the databound mode. Useful to define additional variables that could even be virtual (not from the database).")]
		[LlCategory(CategoryData)]
		public event AutoDefineNewPageHandler AutoDefineNewPage;

		/// <summary>
		/// Raised once per table by PassDataStructure and DefineChildTables; setting Suppress keeps
		/// the table from being registered with the core.
		/// </summary>
		[LlCategory(CategoryData), Description("Will be called when a sort order is declared in the databound mode. Useful to suppress the table or give it an alternative name.")]
		public event AutoDefineDataItemHandler AutoDefineTable;

		[Description("Will be called when a sort order is declared in the databound mode. Useful to suppress the sort order or give it an alternative name.")]
		[LlCategory(CategoryData)]
		public event AutoDefineDataItemHandler AutoDefineTableSortOrder;

		[Description("Will be called when a data relation is declared in the databound mode. Useful to suppress the relation or give it an alternative name.")]
		[LlCategory(CategoryData)]
		public event AutoDefineDataItemHandler AutoDefineTableRelation;

		/// <summary>
		/// In SimpleDesign and SimplePrint without auto-define mode, raised once with the design
		/// flag set to declare names, then once per page or label with real data; the handler ends
		/// the loop by setting IsLastRecord.
		/// </summary>
		[Description("This event is called by the methods Print or Design. All variables should be defined here.")]
		[LlCategory(CategoryPrintDesign)]
		public event DefineVariablesHandler DefineVariables;

		/// <summary>
		/// Raised once per table row in list projects; the handler ends the data with IsLastRecord
		/// and can ask for a new report instance with ResetProjectState.
		/// </summary>
		[LlCategory(CategoryPrintDesign)]
		[Description("This event is called by the methods Print or Design for list typed projects. All fields should be defined here.")]
		public event DefineFieldsHandler DefineFields;

		/// <summary>
		/// Raised after the print job has started and before ExportOptions are applied; in a web
		/// application a handler here counts as a destination, so no exception is thrown even with
		/// empty ExportOptions.
		/// </summary>
		[LlCategory(CategoryPrintDesign), Description("This event is called by the methods Print or Design for allowing any Options to be set after LlPrint[WithBox]Start.")]
		public event DefinePrintOptionsHandler DefinePrintOptions;

		[Description("This event can be used to provide an external help system.")]
		[LlCategory(CategoryDesigner)]
		public event ShowHelpHandler ShowHelp;

		[LlCategory(CategoryDesigner), Description("This event can be used by the application to control which menu items and buttons are available in the Designer. The event is called when a menu is changed.")]
		public event EnableMenuHandler EnableMenu;

		[Description("This event can be used by the application to disable menu items and toolbar buttons. It is called whenever a menu is created.")]
		[LlCategory(CategoryDesigner)]
		public event ModifyMenuHandler ModifyMenu;

		[LlCategory(CategoryDesigner), Description("This event is triggered, if a menu item or toolbar button was clicked in the Designer.")]
		public event SelectMenuHandler SelectMenu;

		[Description("This event is used to query the status of the toolbar buttons in the stand alone real data preview.")]
		[LlCategory(CategoryPreview)]
		public event ViewerButtonStateHandler ViewerButtonState;

		[Description("This event is called if a button was clicked in the stand alone real data preview.")]
		[LlCategory(CategoryPreview)]
		public event ViewerButtonClickedHandler ViewerButtonClicked;

		[LlCategory(CategoryDesigner), Description("This event can be used by the application to provide description texts for a variable or field.")]
		public event VariableHelpTextHandler VariableHelpText;

		[Description("This event is called if an expression error was detected within a project.")]
		[LlCategory(CategoryPrint)]
		public event ExpressionErrorHandler ExpressionError;

		[LlCategory(CategoryPrint), Description("This event is called if the last record passed was not printed because it did not match the filter condition.")]
		public event FailsFilterHandler FailsFilter;

		[Description("This event allows the host application to modify the printer DC.")]
		[LlCategory(CategoryPrint)]
		public event ChangeDCPropertiesCreateHandler ChangeDCPropertiesCreate;

		[Description("This event allows the host application to modify the printer DC.")]
		[LlCategory(CategoryPrint)]
		public event ChangeDCPropertiesPageHandler ChangeDCPropertiesPage;

		[LlCategory(CategoryPrint), Description("This event allows the host application to modify the printer DC.")]
		public event ChangeDCPropertiesDocHandler ChangeDCPropertiesDoc;

		[Description("An event indicating that a possibly time consuming operation with the objects will be performed.")]
		[LlCategory(CategoryDesigner)]
		public event InfoMeterHandler InfoMeter;

		[Description("This event can be used to modify the colouring of table lines, e.g. colour every second line. It is triggered if the property TableColoring is set to COLORING_PROGRAM or COLORING_DONTCARE.")]
		[LlCategory(CategoryPrint)]
		public event DrawTableLineHandler DrawTableLine;

		[LlCategory(CategoryPrint), Description("This event can be used to modify the colouring of table fields. It is triggered if TableColoring is set to COLORING_PROGRAM or COLORING_DONTCARE.")]
		public event DrawTableFieldHandler DrawTableField;

		[Description("This event can be used by the application to provide additional drawings on label- or card-projects. Important: No method resulting in output (e.g. LlPrint) may be called within the event.")]
		[LlCategory(CategoryPrint)]
		public event DrawProjectHandler DrawProject;

		[Description("This event can be used by the application to provide additional drawings on a page.")]
		[LlCategory(CategoryPrint)]
		public event DrawPageHandler DrawPage;

		[Description("This event can be used by the application to influence the output of a certain object. The application itself can draw into the object rectangle or hide the object. Important: No method resulting in output (e.g. LlPrint) may be called within the event. ")]
		[LlCategory(CategoryPrint)]
		public event DrawObjectHandler DrawObject;

		[LlCategory(CategoryPrint), Description("This event allows the application to provide one or two device contexts to use with the Designer and for printing.")]
		public event HostPrinterHandler HostPrinter;

		/// <summary>
		/// GeneralLlCallback copies the handler's CallbackData back into the native structure after
		/// this event returns, so results are set on the event arguments.
		/// </summary>
		[Description("Asks the application for the interpretation of the contents of the function External$ in an expression.")]
		[LlCategory(CategoryPrint)]
		public event EvaluateHandler Evaluate;

		/// <summary>
		/// Raised only when no entry in UserObjectsDialogs matches the object's lower-cased name.
		/// </summary>
		[Description("This event asks the program to provide an object specific dialog for an user object. This dialog should provide settings for the object parameters. It is only called for variables/fields declared as LL_DRAWING_USEROBJ_DLG. Important: No method resulting in output (e.g. LlPrint) may be called within the event.")]
		[Category(CategoryDesigner)]
		public event EditUserObjectHandler EditUserObject;

		[Description("This event is called to provide drawing routines for an user object. Important: No method resulting in output (e.g. LlPrint) may be called within the event.")]
		[LlCategory(CategoryPrint)]
		public event DrawUserObjectHandler DrawUserObject;

		[LlCategory(CategoryPrint), Description("This event informs the application about the progress of the print job. For status codes, see JOB_STATUS_XXX constants in the Windows API documentation.")]
		public event PrintJobInfoHandler PrintJobInfo;

		[Description("This event is called if a project file is stored in the Designer.")]
		[LlCategory(CategoryDesigner)]
		public event SaveFilenameHandler SaveFilename;

		/// <summary>
		/// OnNotifyProgress does not raise this while the Designer preview core exists, so preview
		/// prints run without progress events.
		/// </summary>
		[Description("This event is called whenever the progress information is updated in databound mode.")]
		[LlCategory(CategoryPrint)]
		public event NotifyProgressHandler NotifyProgress;

		[Description("This event is called whenever a project is loaded in the Designer.")]
		[LlCategory(CategoryDesigner)]
		public event ProjectLoadedHandler ProjectLoaded;

		/// <summary>
		/// While a Designer preview is open, SimpleDesign and AdvancedAutoDesign subscribe
		/// AutoDesignerPrintJobHandler here and remove it when the Designer closes.
		/// </summary>
		[Description("This event is used to provide printing events for the Designer.")]
		[LlCategory(CategoryDesigner)]
		public event DesignerPrintJobHandler DesignerPrintJob;

		#endregion *** gui controls and related events ***

		#region *** private data binding and helper vars ***

		/// <summary>
		/// Supplies the display names that the sort orders registered with the core show in the
		/// Designer.
		/// </summary>
		[Description("Allows localization of database elements in the Designer."), LlCategory(CategoryData), Browsable(false)]
		public ListLabelDictionary Dictionary;

		/// <summary>
		/// Selects the whole data path: null means SimpleDesign/SimplePrint with user events,
		/// non-null means AutoDesign/AutoPrint.
		/// </summary>
		private	object m_DataSource = null;
		/// <summary>
		/// Built by InitDataBinding; m_MasterSourceEnumerator is the shared cursor that
		/// OnAutoDefineVariables, OnAutoDefineFields, DefineMasterRow and DefineDetailRows advance
		/// and read.
		/// </summary>
		private LlDataSource m_MasterSource = null;
		private LlDataSourceEnumerator m_MasterSourceEnumerator = null;
		#endregion

		#region *** Designer functions object ***

		/// <summary>
		/// Registers this object's COM IUnknown as the core's LLX interface so the core can
		/// enumerate DesignerFunctions and DesignerObjects; any earlier registration is removed
		/// first, and nothing is registered when both collections are empty.
		/// </summary>
		protected internal void UpdateLLXBase(bool alsoOuterJob)
		{
			RemoveLLXBase(alsoOuterJob);

			if (m_DesignerFunctions.Count != 0 || m_DesignerObjects.Count != 0)
			{
				// GetIUnknownForObject adds a reference, which the Release at the end of this
				// block gives back after the core has been handed the pointer.
				IntPtr ptr = Marshal.GetIUnknownForObject(this);
				
				// During a Designer preview the worker core gets the interface; the main core gets
				// it too only when alsoOuterJob is true, or always when no preview core exists.
				if (coreForDesignerPrint != null)
					coreForDesignerPrint.LlSetOption(LlOption.LLXInterface, ptr);

				if (coreForDesignerPrint == null || alsoOuterJob)
					m_Core.LlSetOption(LlOption.LLXInterface, ptr);

				Marshal.Release(ptr);
			}
		}

		/// <summary>
		/// Passes 0 as the interface to clear it, on the same cores and under the same alsoOuterJob
		/// rule that UpdateLLXBase uses.
		/// </summary>
		protected internal void RemoveLLXBase(bool alsoOuterJob)
		{
			if (coreForDesignerPrint != null)
				coreForDesignerPrint.LlSetOption(LlOption.LLXInterface, 0);

			if (coreForDesignerPrint == null || alsoOuterJob)
				m_Core.LlSetOption(LlOption.LLXInterface, 0);
		}

		/// <summary>
		/// Persists between Next calls so that each call hands out the following function; reset to
		/// null once the collection is exhausted, so the next enumeration starts again from the
		/// beginning.
		/// </summary>
		private DesignerFunctionCollection.DesignerFunctionEnumerator m_DesignerFunctionEnumerator = null;

        /// <summary>
        /// Ignores the requested size and returns at most one function per call, with count 1; at
        /// the end it returns null with count 0 and drops the enumerator.
        /// </summary>
        void IDesignerFunctionEnumeration.Next(int size, out object functions, out int count)
        {
            if (m_DesignerFunctionEnumerator == null)
                m_DesignerFunctionEnumerator = this.DesignerFunctions.GetEnumerator();

            if (m_DesignerFunctionEnumerator.MoveNext())
            {
                functions = m_DesignerFunctionEnumerator.Current;
                count = 1;
            }
            else
            {
                functions = null;
                count = 0;
                m_DesignerFunctionEnumerator = null;
            }
        }

		/// <summary>
		/// Skip, Reset and Clone are unsupported; the only way to restart is to call Next until it
		/// reports count 0.
		/// </summary>
		void IDesignerFunctionEnumeration.Skip(int value)
		{
            throw new NotSupportedException();
        }

		void IDesignerFunctionEnumeration.Reset()
		{
            throw new NotSupportedException();
        }

		IDesignerFunctionEnumeration IDesignerFunctionEnumeration.Clone()
		{
            throw new NotSupportedException();
        }
		#endregion

		#region *** Designer objects object ***

		/// <summary>
		/// Same one-at-a-time scheme as m_DesignerFunctionEnumerator, applied to DesignerObjects.
		/// </summary>
		private DesignerObjectCollection.DesignerObjectEnumerator m_DesignerObjectEnumerator = null;

        /// <summary>
        /// Returns one designer object per call in the out parameter named functions; count 0 and a
        /// null object mark the end and reset the cursor.
        /// </summary>
        void IDesignerObjectEnumeration.Next(int size, out object functions, out int count)
        {
            if (m_DesignerObjectEnumerator == null)
                m_DesignerObjectEnumerator = this.DesignerObjects.GetEnumerator();

            if (m_DesignerObjectEnumerator.MoveNext())
            {
                functions = m_DesignerObjectEnumerator.Current;
                count = 1;
            }
            else
            {
                functions = null;
                count = 0;
                m_DesignerObjectEnumerator = null;
            }
        }

		void IDesignerObjectEnumeration.Skip(int value)
		{
            throw new NotSupportedException();
        }

		void IDesignerObjectEnumeration.Reset()
		{
            throw new NotSupportedException();
        }

		IDesignerObjectEnumeration IDesignerObjectEnumeration.Clone()
		{
            throw new NotSupportedException();
        }

		/// <summary>
		/// Created in Init only when still null, and exposed through read-only properties whose
		/// contents the designer serializer writes out.
		/// </summary>
		private DesignerFunctionCollection m_DesignerFunctions;
		private DesignerObjectCollection m_DesignerObjects;

		private DesignerActionCollection m_DesignerActions;

		#endregion

		#region *** CollectionBase objects object ***

		/// <summary>
		/// Created in Init for this instance; the define events fill them, the print loops clear
		/// them, and Dispose disposes them.
		/// </summary>
		private FieldCollection m_Fields;
		private VariableCollection m_Variables;
		private ChartFieldCollection m_ChartFields;
		#endregion *** CollectionBase objects object ***

		#region *** methods ***

		#region *** LL core object ***

		// Calls from threads other than the creating thread are routed to the designer print core while it exists.

		protected LlCore m_Core = null;
		/// <summary>
		/// Non-null only while a Designer with preview is open; it is built from Core and disposed
		/// in the finally block of SimpleDesign or AdvancedAutoDesign, and its presence also mutes
		/// NotifyProgress.
		/// </summary>
		protected LlCore coreForDesignerPrint = null;
		/// <summary>
		/// The thread that ran Init; the Core property compares the calling thread against it.
		/// </summary>
		protected int CreatingThreadId;

		/// <summary>
		/// Gives other threads the preview core while it exists and everyone else the main core.
		/// For example, during a Designer preview the worker thread running
		/// ListLabelPrintWorker.Print gets coreForDesignerPrint, while the UI thread still gets
		/// m_Core.
		/// </summary>
		[Browsable(false), Description("Access to the internal core methods.")]
		public LlCore Core { get { return (coreForDesignerPrint != null && GetCurrentThreadId() != CreatingThreadId) ? coreForDesignerPrint : m_Core; } }

		/// <summary>
		/// Returns the operating-system thread id, which is the same kind of value stored in
		/// CreatingThreadId, so the two can be compared.
		/// </summary>
		internal int GetCurrentThreadId()
		{
			return AppDomain.GetCurrentThreadId();			
		}

		/// <summary>
		/// Picks a core explicitly, whatever the calling thread; the print loops call
		/// InternalCore(true) != null to test whether a Designer preview is active.
		/// </summary>
		internal LlCore InternalCore(bool designerPrintCore)
		{
			if (designerPrintCore)
				return coreForDesignerPrint;

			return m_Core;
		}

		/// <summary>
		/// Set by AutoDesign and AutoPrint in their simple branches and reset in their finally
		/// blocks; while true, SimpleDesign and SimplePrint call
		/// OnAutoDefineVariables/OnAutoDefineFields instead of raising the user events.
		/// </summary>
		internal bool IsAutoDefineMode = false;

		#endregion *** LL core object ***

		#region *** properties for private (instance) variables ***

		[LlCategory(CategoryDesigner), DesignerSerializationVisibility(DesignerSerializationVisibility.Content), Description("Allows to add custom designer funtions."), Editor(typeof(System.ComponentModel.Design.CollectionEditor), typeof(UITypeEditor))]
		public DesignerFunctionCollection DesignerFunctions
		{
			get { return m_DesignerFunctions; }
		}

		[LlCategory(CategoryDesigner), DesignerSerializationVisibility(DesignerSerializationVisibility.Content), Description("Allows to add custom designer objects."), Editor(typeof(System.ComponentModel.Design.CollectionEditor), typeof(UITypeEditor))]
		public DesignerObjectCollection DesignerObjects
		{
			get { return m_DesignerObjects; }
		}

		[LlCategory(CategoryDesigner), Description("Allows to add custom designer actions."), DesignerSerializationVisibility(DesignerSerializationVisibility.Content), Editor(typeof(System.ComponentModel.Design.CollectionEditor), typeof(UITypeEditor))]
		public DesignerActionCollection DesignerActions
		{
			get { return m_DesignerActions; }
		}

		/// <summary>
		/// Attaching and detaching a ListLabelPreviewControl happens only while IncrementalPreview
		/// is on; the IncrementalPreview setter does the same when that option changes later.
		/// </summary>
		[ListLabel.LlCategoryAttribute(CategoryPrint), Description("Set the ListLabelDocument control."), Editor(typeof(PreviewControlEditor), typeof(UITypeEditor))]
		public object PreviewControl
		{
			get { return m_PreviewControl; }
			set 
			{ 
				// The old control is detached before the field is replaced, so it stops receiving
				// pages from this component.
				if (m_PreviewControl != null && IncrementalPreview && m_PreviewControl is ListLabelPreviewControl)
				{
					ListLabelPreviewControl llp = m_PreviewControl as ListLabelPreviewControl;
					llp.Detach();
				}

				m_PreviewControl = value; 

				if (this.IncrementalPreview && value is ListLabelPreviewControl)
				{
					ListLabelPreviewControl llp = value as ListLabelPreviewControl;
					llp.Attach(this);
				}
			}
		}

		/// <summary>
		/// Both string options are written to the core first and cached after, so the getter
		/// returns the last value the core accepted.
		/// </summary>
		[Browsable(true), LlCategory(CategoryConfigurations), DefaultValue(""), Description("Sets your personal license information. Important: Has to be set before redistribution.")]
		public string LicensingInfo
		{
			get { return m_sLicensingInfo; }
			set 
			{ 
				Core.LlSetOptionString(LlOptionString.LicensingInfo, value);
				m_sLicensingInfo = value; 
			}
		}

		[LlCategory(CategoryConfigurations), Browsable(true), Description("Sets a password for encryption of the project files"), DefaultValueAttribute("")]
		public string ProjectPassword
		{
			get { return m_sProjectPassword; }
			set 
			{ 
				Core.LlSetOptionString(LlOptionString.ProjectPassword, value);
				m_sProjectPassword = value; 
			}
		}

		[BrowsableAttribute(false), Description("Access and add fields")]
		public FieldCollection Fields
		{
			get { return m_Fields; }
		}

		[BrowsableAttribute(false), Description("Access and add variables")]
		public VariableCollection Variables
		{
			get { return m_Variables; }
		}

		[BrowsableAttribute(false), Description("Access and add chart fields")]
		public ChartFieldCollection ChartFields
		{
			get { return m_ChartFields; }
		}

		#endregion *** properties for private (instance) variables ***

		#region *** properties with customizing options ***

		/// <summary>
		/// The language is fixed when the core job opens, so this setter closes and reopens the
		/// job. Because reopening loses the job's options, it first reads every option through its
		/// getter, then writes each one back through its setter. Units are written back last. When
		/// the job was not open, nothing is written back and the new job keeps its own defaults.
		/// </summary>
		[LlCategory(CategoryDesigner), Description("Sets the language for the configuration dialogs."), LocalizableAttribute(true), DefaultValue(LlLanguage.Default)]
		public LlLanguage Language
		{
			get { return m_Language; }
			set 
			{
				m_Language = value;

				// Handle -1 means no job is open; the snapshot below is read either way but
				// applied only when Open is true.
				bool Open = Core.Handle != -1;

				// remember props that are set at language/JobOpen time.
				LlUnits Units_Remember = this.Unit;
				string LicensingInfo_Remember = this.LicensingInfo;
				string ProjectPassword_Remember = this.ProjectPassword;
				bool HelpAvailable_Remember = this.HelpAvailable;
				bool AutoMultipage_Remember = this.AutoMultipage;
				bool SpaceOptimization_Remember = this.SpaceOptimization;
				bool VarsCaseSensitive_Remember = this.VarsCaseSensitive;
				bool XlatVarNames_Remember = this.XlatVarNames;
				bool NoPrintJobSupervision_Remember = this.NoPrintJobSupervision;
				bool CreateInfo_Remember = this.CreateInfo;
				bool AddVarsToFields_Remember = this.AddVarsToFields;
				bool ConvertCRLF_Remember = this.ConvertCRLF;
				bool DelayTableHeader_Remember = this.DelayTableHeader;
				int EMFResolution_Remember = this.EMFResolution;
				bool MultipleTableLines_Remember = this.MultipleTableLines;
				LlNewExpressions NewExpressions_Remember = this.NewExpressions;
				bool NoNoTableCheck_Remember = this.NoNoTableCheck;
				bool NoParameterCheck_Remember = this.NoParameterCheck;
				bool OfnDialogExplorer_Remember = this.OfnDialogExplorer;
				bool SortVariables_Remember = this.SortVariables;
				LlStorageSystem StorageSystem_Remember = this.StorageSystem;
				bool SupportPageBreak_Remember = this.SupportPageBreak;
				LlTableColoring TableColoring_Remember = this.TableColoring;
				bool UseBarcodeSizes_Remember = this.UseBarcodeSizes;
				bool UseHostprinter_Remember = this.UseHostprinter;
				bool InterCharSpacing_Remember = this.InterCharSpacing;
				bool IncludeFontDescent_Remember = this.IncludeFontDescent;
				bool UseChartFields_Remember = this.UseChartFields;
				bool EnableCallbacks_Remember = this.EnableCallbacks;
				LlDialog3DText Dialog3DText_Remember = this.Dialog3DText;
				bool CompressStorage_Remember = this.CompressStorage;
				int PreviewZoom_Remember = this.PreviewZoom;
				bool IncrementalPreview_Remember = this.IncrementalPreview;
				LlTabStop TabStops_Remember = this.TabStops;
				LlDialogBitmapButton DialogButtons_Remember = this.DialogButtons;
				LlDialogFrame DialogFrame_Remember = this.DialogFrame;
				LlDialogMode DialogMode_Remember = this.DialogMode;

				// The notification callback is detached before the job is closed and attached
				// again at the end of the setter, so it is never left on a closed job.
				if (Open)
				{
					if (m_EnableCallbacks)
						Core.LlSetNotificationCallback(null);

					Core.LlJobClose();
				}

				// MaxRtfVersion must be set before LlJobOpen; this is also how the MaxRTFVersion
				// setter gets its value applied, by assigning Language to itself.
				Core.LlSetOption(LlOption.MaxRtfVersion, m_MaxRTFVersion);
				Core.LlJobOpen((int) Language);

				if (Open)
				{
					// Call these options now to restore them after JobOpen.
					LicensingInfo = LicensingInfo_Remember;
					ProjectPassword = ProjectPassword_Remember;
					HelpAvailable = HelpAvailable_Remember;
					AutoMultipage = AutoMultipage_Remember;
					SpaceOptimization = SpaceOptimization_Remember;
					VarsCaseSensitive = VarsCaseSensitive_Remember;
					XlatVarNames = XlatVarNames_Remember;
					CreateInfo = CreateInfo_Remember;
					AddVarsToFields = AddVarsToFields_Remember;
					ConvertCRLF = ConvertCRLF_Remember;
					DelayTableHeader = DelayTableHeader_Remember;
					EMFResolution = EMFResolution_Remember;
					MultipleTableLines = MultipleTableLines_Remember;
					NewExpressions = NewExpressions_Remember;
					NoNoTableCheck = NoNoTableCheck_Remember;
					NoParameterCheck = NoParameterCheck_Remember;
					OfnDialogExplorer = OfnDialogExplorer_Remember;
					SortVariables = SortVariables_Remember;
					StorageSystem = StorageSystem_Remember;
					SupportPageBreak = SupportPageBreak_Remember;
					TableColoring = TableColoring_Remember;
					UseBarcodeSizes = UseBarcodeSizes_Remember;
					UseHostprinter = UseHostprinter_Remember;
					InterCharSpacing = InterCharSpacing_Remember;
					IncludeFontDescent = IncludeFontDescent_Remember;
					UseChartFields = UseChartFields_Remember;
					EnableCallbacks = EnableCallbacks_Remember;
					Dialog3DText = Dialog3DText_Remember;
					CompressStorage = CompressStorage_Remember;
					PreviewZoom = PreviewZoom_Remember;
					TabStops = TabStops_Remember;
					DialogButtons = DialogButtons_Remember;
					DialogFrame = DialogFrame_Remember;
					DialogMode = DialogMode_Remember;
					NoPrintJobSupervision = NoPrintJobSupervision_Remember;
					IncrementalPreview = IncrementalPreview_Remember;

					this.Unit = Units_Remember;	
				}

				// Dialog style and debug mode are not in the snapshot, so they are sent again from
				// their cached fields.
				UpdateDlgboxMode();
				Core.LlSetDebug(m_Debug);

				// Creates the delegate if callbacks were off at construction, which keeps the same
				// m_cb instance in use from then on.
				if (m_EnableCallbacks)
				{
					if (null == m_cb)
						m_cb = new LlCallbackHandler(GeneralLlCallback);

					Core.LlSetNotificationCallback(m_cb);
					Core.LlSetOption(LlOption.CallbackMask, 0x7FFFFFFF);
				}				
			}
		}

		/// <summary>
		/// Only stores the flag; the callback is registered or detached when Init runs or when
		/// Language is assigned.
		/// </summary>
		[LlCategory(CategoryConfigurations), DefaultValue(true), Description("Allows to disable the callbacks/ events for performance purposes.")]
		public bool EnableCallbacks
		{
			get { return m_EnableCallbacks; }
			set 
			{ 
				m_EnableCallbacks = value; 
			}
		}

		/// <summary>
		/// Sent to the core at once and also cached, so the Language setter can send it again after
		/// reopening the job.
		/// </summary>
		[LlCategory(CategoryConfigurations), Description("Sets the debug mode. You may link multiple options like \"LlDebug.Enabled | LlDebug.LogToFile\"."), DefaultValue(LlDebug.Disabled)]
		public LlDebug Debug
		{
			get 
			{
				return m_Debug;
			}
			set 
			{ 
				Core.LlSetDebug(value);
				m_Debug = value; 
			}
		}

		/// <summary>
		/// Hidden from the property grid; reads the log path from the core rather than from a
		/// field.
		/// </summary>
		[BrowsableAttribute(false), LlCategory(CategoryConfigurations), Description("Sets the log file's path if log to file is enabled (Debug = LlDebug.Enabled | LlDebug.LogToFile.")]
		public string DebugLogFilePath
		{ 
			get 
			{ 
				// Any exception from the core while reading the option makes the getter return
				// null.
				try 
				{
					return Core.LlGetOptionString(LlOptionString.LogFilePath);
				} 
				catch 
				{ 
					return null; 
				}
			}
			set 
			{ 
				// Null becomes an empty string before it reaches the core.
				string sval = value == null ? string.Empty : value;
				Core.LlSetOptionString(LlOptionString.LogFilePath, sval); 
			}
		}

		/// <summary>
		/// Each of the four dialog style setters stores its value and then rebuilds the combined
		/// dialog mode in UpdateDlgboxMode, so the order in which they are set does not matter.
		/// </summary>
		[LlCategory(CategoryDesigner), DefaultValue(LlDialog3DText.Texts_2D), Description("Determines whether button texts are displayed in 3D-style or not.")]
		public LlDialog3DText Dialog3DText
		{
			get { return m_Dialog3DText; }
			set 
			{
				m_Dialog3DText = value;
				UpdateDlgboxMode();
			}
		}

		[LlCategory(CategoryDesigner), DefaultValue(LlDialogBitmapButton.Without_Bitmaps), Description("Determines whether button are displayed with bitmaps or not.")]
		public LlDialogBitmapButton DialogButtons
		{
			get { return m_DialogButtons; }
			set 
			{
				m_DialogButtons = value;
				UpdateDlgboxMode();
			}
		}

		[LlCategory(CategoryDesigner), DefaultValue(LlDialogFrame.Standard), Description("Sets different frame styles for dialogs.")]
		public LlDialogFrame DialogFrame
		{
			get { return m_DialogFrame; }
			set 
			{
				m_DialogFrame = value;
				UpdateDlgboxMode();
			}
		}

		[LlCategory(CategoryDesigner), DefaultValue(LlDialogMode.Office2003), Description(" Sets the dialog box style.")]
		public LlDialogMode DialogMode
		{
			get { return m_DialogMode; }
			set 
			{
				m_DialogMode = value;
				UpdateDlgboxMode();
			}
		}

		[LlCategory(CategoryDesigner), DefaultValue(false), Description("If true, variables are also displayed in field select dialogs.")]
		public bool AddVarsToFields
		{
			// Boolean options are stored in the core as integers: the setter sends Convert.ToInt32
			// (true becomes 1, false becomes 0), and the getter counts only exactly 1 as true.
			get { return Core.LlGetOption(LlOption.AddVarsToFields) == 1; }
			set { Core.LlSetOption(LlOption.AddVarsToFields, Convert.ToInt32(value)); }
		}

		[LlCategory(CategoryPrint), DefaultValueAttribute(true), Description("Page breaks are handled automatically. The user is still informed about page breaks.")]
		public bool AutoMultipage
		{
			get { return Core.LlGetOption(LlOption.AutoMultiPage) == 1; }
			set { Core.LlSetOption(LlOption.AutoMultiPage, Convert.ToInt32(value)); }
		}

		[LlCategory(CategoryPreview), DefaultValue(false), Description("The preview files are stored in a compressed format.")]
		public bool CompressStorage
		{
			// Written as -1 or 0, and read as true when any of the low eight bits is set; for
			// example -1 & 0xFF is 255, so it reads back true.
			get { return (Core.LlGetOption(LlOption.CompressStorage) & 0xFF) != 0; }
			set { Core.LlSetOption(LlOption.CompressStorage, value ? -1 : 0); }
		}

		[LlCategory(CategoryPrint), DefaultValueAttribute(false), Description("CR-LF combinations in field and variable contents are changed to LF. This setting prevents doubled line feeds.")]
		public bool ConvertCRLF
		{
			get { return Core.LlGetOption(LlOption.ConvertCRLF) == 1; }
			set { Core.LlSetOption(LlOption.ConvertCRLF, Convert.ToInt32(value)); }
		}

		[Description("If this property is set to TRUE, informations about the creation are being added to the project file. This information contains e.g. the date and main DLL version info."), LlCategory(CategoryDesigner), DefaultValue(true)]
		public bool CreateInfo
		{
			get { return Core.LlGetOption(LlOption.SetCreationInfo) == 1; }
			set { Core.LlSetOption(LlOption.SetCreationInfo, Convert.ToInt32(value)); }
		}

		/// <summary>
		/// Unlike the options around it, this one lives only in the component; the designer methods
		/// read it to decide whether to set up the preview core.
		/// </summary>
		[LlCategory(CategoryDesigner), Description("If this property is set to TRUE, a Designer preview is available in databound mode."), DefaultValue(true)]
		public bool AutoDesignerPreview
		{
			get { return autoDesignerPreview; }
			set { autoDesignerPreview = value; }
		}

		[LlCategory(CategoryDesigner), Description("If this property is set to TRUE the header of a table will only be printed if data for the table is supplied."), DefaultValueAttribute(true)]
		public bool DelayTableHeader
		{
			get { return Core.LlGetOption(LlOption.DelayTableHeader) == 1; }
			set { Core.LlSetOption(LlOption.DelayTableHeader, Convert.ToInt32(value)); }
		}

		[LlCategory(CategoryPrint), DefaultValueAttribute(0), Description("Sets the resolution for the temporary metafile, which is created during print to preview, printer or file, to 1/n mm.")]
		public int EMFResolution
		{
			get { return Core.LlGetOption(LlOption.EmfResolution); }
			set { Core.LlSetOption(LlOption.EmfResolution, value); }
		}

		[LlCategory(CategoryRepres), DefaultValue(164), Description("Sets the code of the character that is used to divide an expression in multiple lines in the expression wizard. This value might have to be set when using foreign languages or character sets.")]
		public int ExpressionSeparator
		{
			get { return Core.LlGetOption(LlOption.ExpressionSeparatorRepresentationCode); }
			set { Core.LlSetOption(LlOption.ExpressionSeparatorRepresentationCode, value); }
		}

		[Description("Determines whether to show help buttons or not."), LlCategory(CategoryDesigner), DefaultValue(true)]
		public bool HelpAvailable
		{
			get { return Core.LlGetOption(LlOption.HelpAvailable) == 1; }
			set { Core.LlSetOption(LlOption.HelpAvailable, Convert.ToInt32(value)); }
		}

		[LlCategory(CategoryPrint), Description("When using fonts with extreme descent the descent is added to the line height."), DefaultValueAttribute(true)]
		public bool IncludeFontDescent
		{
			get { return Core.LlGetOption(LlOption.IncludeFontDescent) == 1; }
			set { Core.LlSetOption(LlOption.IncludeFontDescent, Convert.ToInt32(value)); }
		}

		[LlCategory(CategoryPrint), Description("When using justified text the spacing between the individual characters can be varied. This yields a more harmonic justification."), DefaultValueAttribute(false)]
		public bool InterCharSpacing
		{
			get { return Core.LlGetOption(LlOption.InterCharSpacing) == 1; }
			set { Core.LlSetOption(LlOption.InterCharSpacing, Convert.ToInt32(value)); }
		}

		[DefaultValue(3), Description("Character code of the character that represents a 'line break lock' in the Designer. This value might have to be set when using foreign languages or character sets."), LlCategory(CategoryRepres)]
		public int LockNextChar
		{
			get { return Core.LlGetOption(LlOption.LockNextCharRepresentationCode); }
			set { Core.LlSetOption(LlOption.LockNextCharRepresentationCode, value); }
		}

		/// <summary>
		/// The getter asks the core; the setter stores the value and assigns Language to itself,
		/// which closes and reopens the job with the option snapshot, so setting it costs a full
		/// job restart.
		/// </summary>
		[LlCategory(CategoryPrint), Description("The Windows RTF control is used. As there are different versions of this control, List & Label has to know which version to use. With this property you provide the maximum version number for List & Label to use.\nHEX0100: Version 1.0\nHEX0200: Version 2.0\n")]
		public int MaxRTFVersion
		{
			get { return Core.LlGetOption(LlOption.MaxRtfVersion); }
			set 
			{ 
				m_MaxRTFVersion = value;
				Language = Language;
			}
		}

		/// <summary>
		/// Units are sent as the enum's integer value and cast back on read.
		/// </summary>
		[DefaultValue(LlUnits.SysDefault), LlCategory(CategoryPrint), Description("Sets the smallest length unit.")]
		public LlUnits Unit
		{
			get { return (LlUnits) Core.LlGetOption(LlOption.Units); }
			set { Core.LlSetOption(LlOption.Units, (int) value); }
		}

		[LlCategory(CategoryDesigner), DefaultValue(true), Description("Determines whether tables can contain multiple line definitions or not.")]
		public bool MultipleTableLines
		{
			get { return Core.LlGetOption(LlOption.MultipleTableLines) == 1; }
			set { Core.LlSetOption(LlOption.MultipleTableLines, Convert.ToInt32(value)); }
		}

		[LlCategory(CategoryDesigner), DefaultValue(LlNewExpressions.Formula), Description("Determines the used expression mode.")]
		public LlNewExpressions NewExpressions
		{
			get { return (LlNewExpressions) Core.LlGetOption(LlOption.NewExpressions); }
			set { Core.LlSetOption(LlOption.NewExpressions, (int) value); }
		}

		[LlCategory(CategoryPrint), Description("If a LlProject.List typed project is loaded, a check for a table is usually performed. If this option is set to TRUE, the check is ommited."), DefaultValue(true)]
		public bool NoNoTableCheck
		{
			get { return Core.LlGetOption(LlOption.NoNoTableCheck) == 1; }
			set { Core.LlSetOption(LlOption.NoNoTableCheck, Convert.ToInt32(value)); }
		}

		[LlCategory(CategoryPrint), Description("List & Label usually checks all function parameters for validity. You may switch off this check by setting this property to TRUE. This can  provide a higher printing speed."), DefaultValueAttribute(false)]
		public bool NoParameterCheck
		{
			get { return Core.LlGetOption(LlOption.NoParameterCheck) == 1; }
			set { Core.LlSetOption(LlOption.NoParameterCheck, Convert.ToInt32(value)); }
		}

		[DefaultValueAttribute(true), LlCategory(CategoryDesigner), Description("Explorer style shell dialogs are used.")]
		public bool OfnDialogExplorer
		{
			get { return Core.LlGetOption(LlOption.OpenFileDialog_Explorer) == 1; }
			set { Core.LlSetOption(LlOption.OpenFileDialog_Explorer, Convert.ToInt32(value)); }
		}

		[LlCategory(CategoryRepres), DefaultValueAttribute(2), Description("This option is used to select the representation character for the 'phantom space'. A 'phantom space' is used to mark the position in a word where a line break may occur. This value might have to be set when using foreign languages or character sets.")]
		public int PhantomSpace
		{
			get { return Core.LlGetOption(LlOption.PhantomspaceRepresentationCode); }
			set { Core.LlSetOption(LlOption.PhantomspaceRepresentationCode, value); }
		}

		/// <summary>
		/// Made up of four separate core options; the getter builds the Rectangle from them and the
		/// setter splits it into them.
		/// </summary>
		[LlCategory(CategoryPreview), Description("The dimension and position of the window at the last call of the preview."), DefaultValue(typeof(System.Drawing.Rectangle), "-1,-1,1,1")]
		public System.Drawing.Rectangle PreviewRectangle
		{
			get 
			{ 
				int Left = Core.LlGetOption(LlOption.Preview_RectLeft),
					Top = Core.LlGetOption(LlOption.Preview_RectTop),
					Width = Core.LlGetOption(LlOption.Preview_RectWidth),
					Height = Core.LlGetOption(LlOption.Preview_RectHeight);

				return new Rectangle(Left, Top, Width, Height);
			}
			set 
			{ 
				Core.LlSetOption(LlOption.Preview_RectLeft, value.Left);
				Core.LlSetOption(LlOption.Preview_RectTop, value.Top);
				Core.LlSetOption(LlOption.Preview_RectWidth, value.Width);
				Core.LlSetOption(LlOption.Preview_RectHeight, value.Height);
			}
		}

		[LlCategory(CategoryPreview), DefaultValue(100), Description("Initial real data preview zoom factor in percents.")]
		public int PreviewZoom
		{
			get { return Core.LlGetOption(LlOption.Preview_Zoom_Percent); }
			set { Core.LlSetOption(LlOption.Preview_Zoom_Percent, value); }
		}

		[LlCategory(CategoryDesigner), DefaultValue(true), Description("Fields and variables are ordered alphabetically in the selection dialogs.")]
		public bool SortVariables
		{
			get { return Core.LlGetOption(LlOption.SortVariables) == 1; }
			set { Core.LlSetOption(LlOption.SortVariables, Convert.ToInt32(value)); }
		}

		[DefaultValueAttribute(true), Description("If set to TRUE, multiple blanks in text are optimized. The property affects only texts created afterwards."), LlCategory(CategoryDesigner)]
		public bool SpaceOptimization
		{
			get { return Core.LlGetOption(LlOption.SpaceOptimization) == 1; }
			set { Core.LlSetOption(LlOption.SpaceOptimization, Convert.ToInt32(value)); }
		}

		[Description("Determines whether the uses the old (multiple files) or new (single file) method to store data for preview."), LlCategory(CategoryPreview), DefaultValue(LlStorageSystem.SingleFile)]
		public LlStorageSystem StorageSystem
		{
			get { return (LlStorageSystem) Core.LlGetOption(LlOption.StorageSystem); }
			set { Core.LlSetOption(LlOption.StorageSystem, (int) value); }
		}

		[Description("Determines whether the 'page break' check box is shown and can be checked by the user."), DefaultValue(true), LlCategory(CategoryDesigner)]
		public bool SupportPageBreak
		{
			get { return Core.LlGetOption(LlOption.SupportPagebreak) == 1; }
			set { Core.LlSetOption(LlOption.SupportPagebreak, Convert.ToInt32(value)); }
		}

		[DefaultValueAttribute(LlTableColoring.ListLabel), Description("This property sets the table coloring mode."), LlCategory(CategoryPrint)]
		public LlTableColoring TableColoring
		{
			get { return (LlTableColoring) Core.LlGetOption(LlOption.TableColoring); }
			set { Core.LlSetOption(LlOption.TableColoring, (int) value); }
		}

		[LlCategory(CategoryRepres), DefaultValueAttribute(247), Description("This property sets the char representing the tab.")]
		public int Tab
		{
			get { return Core.LlGetOption(LlOption.TabRepresentationCode); }
			set { Core.LlSetOption(LlOption.TabRepresentationCode, value); }
		}

		[LlCategory(CategoryDesigner), DefaultValue(LlTabStop.Delete), Description("Determines what to do with tabulators.")]
		public LlTabStop TabStops
		{
			get { return (LlTabStop) Core.LlGetOption(LlOption.TabStops); }
			set { Core.LlSetOption(LlOption.TabStops, (int) value); }
		}

		[DefaultValue(1), LlCategory(CategoryRepres), Description("Sets the code of the character that is used to embrace text saved in the project file. Thus this character may not occur in the normal text.This value might have to be set when using foreign languages or character sets.")]
		public int TextQuote
		{
			get { return Core.LlGetOption(LlOption.TextquoteRepresentationCode); }
			set { Core.LlSetOption(LlOption.TextquoteRepresentationCode, value); }
		}

		[DefaultValueAttribute(false), LlCategory(CategoryDesigner), Description("If this Proberty is set to TRUE, the sizes of the barcode bars are printed according to the respective standard.")]
		public bool UseBarcodeSizes
		{
			get { return Core.LlGetOption(LlOption.UseBarcodeSizes) == 1; }
			set { Core.LlSetOption(LlOption.UseBarcodeSizes, Convert.ToInt32(value)); }
		}

		[DefaultValueAttribute(false), Description("If this Property is set to TRUE, the data is supplied to charting objects via the Chart-API. If set to NO, chart objects and table objects are sharing the same data."), LlCategory(CategoryDesigner)]
		public bool UseChartFields
		{
			get { return Core.LlGetOption(LlOption.UseChartFields) == 1; }
			set { Core.LlSetOption(LlOption.UseChartFields, Convert.ToInt32(value)); }
		}

		[LlCategory(CategoryPrint), DefaultValueAttribute(false), Description("Enables the host application to offer its own printer DC and override the printing managment in this way. If this option is set to TRUE, the Hostprinter event is triggered.")]
		public bool UseHostprinter
		{
			get { return Core.LlGetOption(LlOption.UseHostprinter) == 1; }
			set { Core.LlSetOption(LlOption.UseHostprinter, Convert.ToInt32(value)); }
		}

		[Description("If set to TRUE, variable and field names are treated case sensitive."), DefaultValueAttribute(false), LlCategory(CategoryDesigner)]
		public bool VarsCaseSensitive
		{
			get { return Core.LlGetOption(LlOption.VarsCaseSensitive) == 1; }
			set { Core.LlSetOption(LlOption.VarsCaseSensitive, Convert.ToInt32(value)); }
		}

		[Description("Symbol-characters in variable- and fieldnames are transformed automatically to underscores \"_\"."), DefaultValue(true), LlCategory(CategoryDesigner)]
		public bool XlatVarNames
		{
			get { return Core.LlGetOption(LlOption.XlatVarnames) == 1; }
			set { Core.LlSetOption(LlOption.XlatVarnames, Convert.ToInt32(value)); }
		}

		[LlCategory(CategoryPrint), DefaultValue(false), Description("Suppress spooler supervision for print out.")]
		public bool NoPrintJobSupervision
		{
			get { return Core.LlGetOption(LlOption.NoPrintJobSupervision) == 1; }
			set { Core.LlSetOption(LlOption.NoPrintJobSupervision, Convert.ToInt32(value)); }
		}

		#endregion *** properties with customizing options ***

		#region *** print & design methods for non-dataset driven projects ***

		[LlCategory(CategoryData), Description("Can be used to enable the legacy databinding mode. Compatibility option only."), DefaultValue(true), Browsable(false)] 
		public bool AdvancedDataBinding
		{
			get { return m_bAdvancedDataBinding; }
			set { m_bAdvancedDataBinding = value; }
		}

		[LlCategory(CategoryData), Description("Export options hashtable."), Browsable(false)] 
		public ListLabelExportOptions ExportOptions
		{
			get { return m_ExportOptions; }			
		}

		/// <summary>
		/// After the core option is written, a ListLabelPreviewControl held in PreviewControl is
		/// attached when the value is true and detached when it is false.
		/// </summary>
		[DefaultValue(true), LlCategory(CategoryDesigner), Description("If set to True, a preview will be displayed as soon as the first page is printed.")]
		public bool IncrementalPreview
		{
			get { return Core.LlGetOption(LlOption.IncrementalPreview) == 1; }
			set 
			{ 
				Core.LlSetOption(LlOption.IncrementalPreview, Convert.ToInt32(value)); 
				
				if (this.PreviewControl != null && this.PreviewControl is ListLabelPreviewControl) 
				{
					ListLabelPreviewControl llp = this.PreviewControl as ListLabelPreviewControl;
				
					if (value)
						llp.Attach(this);
					else
						llp.Detach();
				}
			}
		}

		/// <summary>
		/// Created on first access and kept for this component's lifetime.
		/// </summary>
		[Browsable(false)]
		public ListLabelDesignerWorkspace DesignerWorkspace
		{
			get 
			{
				if (internalDesignerWorkspace == null)
					internalDesignerWorkspace = new ListLabelDesignerWorkspace(this);

				return internalDesignerWorkspace;
			}
		}

		/// <summary>
		/// With a DataSource, uses AutoProjectType plus FileAlsoNew when AutoFileAlsoNew is set;
		/// without one, always a list project that may be created new.
		/// </summary>
		public void Design()
		{
			if (m_DataSource != null)
				this.Design(AutoFileAlsoNew ? AutoProjectType | LlProject.FileAlsoNew : AutoProjectType);
			else
				this.Design(LlProject.List | LlProject.FileAlsoNew);
		}

		/// <summary>
		/// With a DataSource, the Auto* title, file and file-dialog settings are used; otherwise
		/// there is no title, no file, and the file dialog is shown.
		/// </summary>
		public void Design(LlProject projectType)
		{
			if (m_DataSource != null)
				this.Design(AutoDialogTitle, projectType, AutoDesignerFile, AutoShowSelectFile);
			else
				this.Design(null, projectType, string.Empty, true);
		}

		/// <summary>
		/// With an explicit file and no DataSource the file dialog is not shown; with a DataSource
		/// AutoShowSelectFile still decides.
		/// </summary>
		public void Design(LlProject projectType, string projectFile)
		{
			if (m_DataSource != null)
				this.Design(AutoDialogTitle, projectType, projectFile, AutoShowSelectFile);
			else
				this.Design(null, projectType, projectFile, false);
		}

		/// <summary>
		/// Uses the core's idea of the active window as the Designer's owner and passes null user
		/// data.
		/// </summary>
		public void Design(string designerTitle, LlProject projectType, string projectFile, bool showFileSelect)
		{
			this.Design(null, Core.GetActiveWindow(), designerTitle, projectType, projectFile, showFileSelect);
		}

		/// <summary>
		/// owner must not be null, since its Handle is read at once.
		/// </summary>
		public void Design(object userData, IWin32Window owner, string designerTitle, LlProject projectType, string projectFile, bool showFileSelect)
		{
			this.Design(userData, owner.Handle, designerTitle, projectType, projectFile, showFileSelect);
		}

		/// <summary>
		/// AutoProjectType is set to the requested type for the duration of the call, because
		/// OnAutoDefineVariables and DefineMasterRow read it. The finally block puts the old value
		/// back even on error; note that the setter normalizes the type, so only the base type and
		/// NoNameInTitle are kept while the call runs.
		/// </summary>
		public void Design(object userData, IntPtr windowHandle, string designerTitle, LlProject projectType, string projectFile, bool showFileSelect)
		{
			LlProject lastProjectType = AutoProjectType;
			AutoProjectType = projectType;

			try
			{
				if (m_DataSource != null)
					AutoDesign(designerTitle, projectType, projectFile, showFileSelect);
				else
					SimpleDesign(userData, windowHandle, designerTitle, projectType, projectFile, showFileSelect);
			}
			finally
			{
				AutoProjectType = lastProjectType;
			}
		}

		/// <summary>
		/// Opens the Designer for data supplied by events: asks for the file when requested,
		/// declares variables and (for lists) fields with the design flag set, then runs the layout
		/// call, optionally with a second core for the preview.
		/// </summary>
		protected virtual void SimpleDesign(object userData, IntPtr windowHandle, string designerTitle, LlProject projectType, string projectFile, bool showFileSelect)
		{
			// Raises LL_NoWebDesigner_Exception whenever an HTTP context is present, before any
			// dialog or event.
			if (this.IsRunningInWebApp())
				throw new LL_NoWebDesigner_Exception("The Designer is not available in web applications. Make sure to deploy predefined projects or a Winforms application for design.");

			LlProject originalProjectType = projectType;
			int iPercent = 0;
			bool bLastRecord = false;

			// A null title becomes "Designer"; an empty string is passed through unchanged.
			if (designerTitle == null)
				designerTitle = "Designer";

			// projectFile is passed by reference, so the file the user picks replaces the given
			// one, and SaveFilename is raised with that choice.
			if (showFileSelect)
			{
				Core.LlSelectFileDlgTitleEx(windowHandle, designerTitle, projectType, ref projectFile);

				if (SaveFilename != null)
					OnSaveFilename(new SaveFilenameEventArgs(projectFile));
			}

			// Only the low four bits are compared, and a match replaces the whole value with the
			// bare base type, dropping every other flag. For example, List combined with
			// FileAlsoNew becomes List. A value whose low bits match none of the three is left
			// unchanged. The file dialog above has already seen the full flags.
			if ((projectType & (LlProject) 15) == LlProject.Label)
				projectType = LlProject.Label;
			else if ((projectType & (LlProject) 15) == LlProject.Card)
				projectType = LlProject.Card;
			else if ((projectType & (LlProject) 15) == LlProject.List)
				projectType = LlProject.List;

			// NoNameInTitle is the one flag carried over from the caller's value after
			// normalization.
			if ((originalProjectType & LlProject.NoNameInTitle) == LlProject.NoNameInTitle)
				projectType |= LlProject.NoNameInTitle;

			// Collections are cleared before the define events, so the Designer sees only names
			// declared in this call.
			ChartFields.Clear();
			Variables.Clear();

			DefineElementsEventArgs args = new DefineElementsEventArgs(userData, true, iPercent, bLastRecord, false);

			if (IsAutoDefineMode)
				OnAutoDefineVariables(args);
			else
				OnDefineVariables(args);

			// Fields exist only for list projects; for labels and cards only variables are
			// declared.
			if (this.VerifyProjectType(projectType, LlProject.List))
			{
				Fields.Clear();
				args = new DefineElementsEventArgs(userData, true, iPercent, bLastRecord, false);

				if (IsAutoDefineMode)
					OnAutoDefineFields(args);
				else
					OnDefineFields(args);
			}

			object pvc = this.PreviewControl;
			// The preview is offered only when enabled and bound to a data source that is not an
			// IDataReader.
			bool useDesignerPreview = this.AutoDesignerPreview && this.DataSource != null && !(this.DataSource is IDataReader);

			// The preview setup stores the marker string "LLDesignerPreview" as PreviewControl,
			// enables the three designer-print options, creates a second core from Core, and hooks
			// the print-job handler; the finally block below undoes each step.
			if (useDesignerPreview)
			{
				this.PreviewControl = "LLDesignerPreview";
				this.Core.LlSetOption(LlOption.DesignerPreviewParameter, 1);
				this.Core.LlSetOption(LlOption.DesignerExportParameter, 1);
				this.Core.LlSetOption(LlOption.DesignerPrintSingleThreaded, 1);

				// From here until the finally block, calls from any thread other than the creating
				// one go through Core to this second core.
				coreForDesignerPrint = new LlCore(this.Core);

				this.DesignerPrintJob += new DesignerPrintJobHandler(AutoDesignerPrintJobHandler);
			}

			try
			{
				// m_Core is named explicitly because Core could return the preview core when the
				// caller is not on the creating thread.
				m_Core.LlDefineLayout(windowHandle, designerTitle, projectType, projectFile);
			}
			finally
			{
				// Runs even if the Designer fails: the preview core is disposed and cleared, the
				// original PreviewControl is restored, and the handler is removed.
				if (useDesignerPreview)
				{
					coreForDesignerPrint.Dispose();
					coreForDesignerPrint = null;
					this.PreviewControl = pvc;
					this.DesignerPrintJob -= new DesignerPrintJobHandler(AutoDesignerPrintJobHandler);
				}
			}
		}

		/// <summary>
		/// Without a DataSource, the shorter Print overloads default to a list project, no file,
		/// the file dialog, Export mode, a Normalwait box and the print options dialog; with a
		/// DataSource the Auto* properties supply these values.
		/// </summary>
		public void Print()
		{
			if (m_DataSource != null)
				Print(AutoProjectType);
			else
				Print(LlProject.List);
		}

		public void Print(LlProject projectType)
		{
			if (m_DataSource != null)
				Print(projectType, AutoDesignerFile, AutoShowSelectFile);
			else
				Print(projectType, string.Empty, true);
		}

		public void Print(LlProject projectType, string projectFile)
		{
			if (m_DataSource != null)
				Print(projectType, projectFile, AutoShowSelectFile);
			else
				Print(projectType, projectFile, false);
		}

		/// <summary>
		/// Without a DataSource the default destination is Export; with one, AutoDestination
		/// decides.
		/// </summary>
		public void Print(LlProject projectType, string projectFile, bool showFileSelect)
		{
			if (m_DataSource != null)
				Print(projectType, projectFile, showFileSelect, AutoDestination);
			else
				Print(projectType, projectFile, showFileSelect, LlPrintMode.Export);
		}

		/// <summary>
		/// Both branches use the core's temp path and the active window as owner; only the box
		/// type, title and options dialog come from the Auto* properties when bound.
		/// </summary>
		public void Print(LlProject projectType, string projectFile, bool showFileSelect, LlPrintMode printMode)
		{
			if (m_DataSource != null)
				Print(null, projectType, projectFile, showFileSelect, printMode, AutoBoxType, Core.GetActiveWindow(), AutoDialogTitle, AutoShowPrintOptions, Core.TempPath);
			else
				Print(null, projectType, projectFile, showFileSelect, printMode, LlBoxType.Normalwait, Core.GetActiveWindow(), string.Empty, true, Core.TempPath);
		}

		public void Print(object userData, LlProject projectType, string projectFile, bool showFileSelect, LlPrintMode printMode, LlBoxType boxType, IWin32Window owner, string dialogTitle, bool showPrintOptions, string tempPath)
		{
			Print(userData, projectType, projectFile, showFileSelect, printMode, boxType, owner.Handle, dialogTitle, showPrintOptions, tempPath);
		}

		public void Print(LlProject projectType, string projectFile, bool showFileSelect, LlPrintMode printMode, LlBoxType boxType, string dialogTitle, bool showPrintOptions, string tempPath)
		{
			Print(null, projectType, projectFile, showFileSelect, printMode, boxType, Core.GetActiveWindow(), dialogTitle, showPrintOptions, tempPath);
		}

		/// <summary>
		/// Saves AutoProjectType, sets it to projectType for the duration of the print, and
		/// restores it in finally; DataSource alone decides between AutoPrint and SimplePrint.
		/// </summary>
		public void Print(object userData, LlProject projectType, string projectFile, bool showFileSelect, LlPrintMode printMode, LlBoxType boxType, IntPtr windowHandle, string dialogTitle, bool showPrintOptions, string tempPath)
		{
			LlProject lastProjectType = AutoProjectType;
			AutoProjectType = projectType;

			try
			{
				if (m_DataSource != null)
					AutoPrint(projectType, projectFile, showFileSelect, printMode, boxType, windowHandle, dialogTitle, showPrintOptions, tempPath);
				else
					SimplePrint(userData, projectType, projectFile, showFileSelect, printMode, boxType, windowHandle, dialogTitle, showPrintOptions, tempPath);
			}
			finally
			{
				AutoProjectType = lastProjectType;
			}
		}

		/// <summary>
		/// Prints from event-supplied or record-bound data. It declares names, starts the job,
		/// applies options and the dialog, then loops. For labels and cards, each DefineVariables
		/// call is one record printed iCopies times; for lists, pages are opened with
		/// DefineVariables and filled with DefineFields rows until the core reports a full page.
		/// Finally it ends the job and hands the result to a preview window or control.
		/// </summary>
		protected virtual void SimplePrint(object userData, LlProject projectType, string projectFile, bool showFileSelect, LlPrintMode printMode, LlBoxType boxType, IntPtr windowHandle, string dialogTitle, bool showPrintOptions, string tempPath)
		{
			// Saved so a temporary switch-off of incremental preview (when printing to
			// PreviewControl without a control) can be undone after printing.
			bool bLastIncremental = this.IncrementalPreview;
			bool bResetProjectState = false;
			int iPercent = 0;
			bool bLastRecord = false;
			bool bPreview = printMode == LlPrintMode.Preview;
			string sPreviewFile = string.Empty;
			DefineElementsEventArgs args;
			int iRecord = 0;
			int iRecordCount = 0;

			// The record count is known only for a bound DataTable or DataView in auto mode; zero
			// makes the percentage come from the event arguments instead.
			if (IsAutoDefineMode && AdvancedDataBinding)
			{
				if (DataSource is DataTable)
					iRecordCount = ((DataTable) DataSource).Rows.Count;
				else if (DataSource is DataView)
					iRecordCount = ((DataView) DataSource).Count;
			}

			// For PreviewControl output with no control set, incremental preview is turned off for
			// this print. An existing PrintPreviewControl document is disposed, and a
			// ListLabelPreviewControl's file name is cleared before the new output arrives.
			if (printMode == LlPrintMode.PreviewControl)
			{
				if (this.PreviewControl == null)
					IncrementalPreview = false;

				if (PreviewControl is PrintPreviewControl)
				{
					PrintPreviewControl ppvc = (PrintPreviewControl) PreviewControl;

					if (ppvc.Document != null)
						((System.ComponentModel.Component)ppvc.Document).Dispose();
				}
				else if (PreviewControl is ListLabelPreviewControl)
				{
					ListLabelPreviewControl llpvc = (ListLabelPreviewControl) PreviewControl;
					llpvc.FileName = string.Empty;
				}
			}

			// The file dialog is never shown inside a web application; the chosen file replaces
			// projectFile and is reported through SaveFilename.
			if (showFileSelect && !this.IsRunningInWebApp())
			{
				Core.LlSelectFileDlgTitleEx(windowHandle, dialogTitle, projectType, ref projectFile);

				if (SaveFilename != null)
					OnSaveFilename(new SaveFilenameEventArgs(projectFile));
			}

			// Same normalization as in SimpleDesign, except that NoNameInTitle is not carried over
			// here.
			if ((projectType & (LlProject) 15) == LlProject.Label)
				projectType = LlProject.Label;
			else if ((projectType & (LlProject) 15) == LlProject.Card)
				projectType = LlProject.Card;
			else if ((projectType & (LlProject) 15) == LlProject.List)
				projectType = LlProject.List;

			// Recorded on the core before the job starts; its use is inside LlCore.
			Core.FileNamePendingPrint = projectFile;

			// Label and card projects print one record per page cycle and use only variables; list
			// projects use fields for table rows.
			bool bSingleRecord = projectType == LlProject.Label || projectType == LlProject.Card;

			// The first define pass has the design flag set, so handlers only declare names; the
			// progress each handler reports is carried into the next pass.
			ChartFields.Clear();
			Variables.Clear();

			args = new DefineElementsEventArgs(userData, true, iPercent, bLastRecord, false);

			if (IsAutoDefineMode)
				OnAutoDefineVariables(args);
			else
				OnDefineVariables(args);

			iPercent = args.ProgressPercent;

			if (!bSingleRecord)
			{
				Fields.Clear();
				args = new DefineElementsEventArgs(userData, true, iPercent, bLastRecord, false);

				if (IsAutoDefineMode)
					OnAutoDefineFields(args);
				else
					OnDefineFields(args);

				iPercent = args.ProgressPercent;
			}

			// A web application has no file dialog, so an empty project file raises
			// LL_CfgNotFound_Exception here.
			if (this.IsRunningInWebApp() && projectFile == string.Empty)
				throw new LL_CfgNotFound_Exception("Make sure to set the AutoDesignerFile property to the project of your choice!");

			LlBoxType bt = boxType;

			// A web application never shows a progress box, whatever the caller asked for.
			if (this.IsRunningInWebApp())
				bt = LlBoxType.None;

			Core.LlPrintWithBoxStart(projectType, projectFile, printMode, bt, windowHandle, dialogTitle);

			int iCopies = 1;

			// In a web application, a print needs either export options or a DefinePrintOptions
			// handler, otherwise LL_NoDestination_Exception is raised after the job has started.
			if (this.IsRunningInWebApp() && ExportOptions.Count == 0 && this.DefinePrintOptions == null)
				throw new LL_NoDestination_Exception("No destination error - make sure to add \"Export.File\", \"Export.Target\" and \"Export.Path\" to the ExportOptions enumeration!");

			// The handler runs before ExportOptions are applied, and export options are applied
			// only for Export, Preview and PreviewControl output.
			this.OnDefinePrintOptions(System.EventArgs.Empty);

			if (printMode == LlPrintMode.Export || printMode == LlPrintMode.Preview || printMode == LlPrintMode.PreviewControl)
				SetExportOptions(printMode);

			// For labels and cards the requested copies are remembered; without the options dialog
			// the core is set to one copy, because the label loop repeats each page itself.
			if (bSingleRecord)
			{
				iCopies = Core.LlPrintGetOption(LlPrintOption.Copies);

				if (!showPrintOptions)
					Core.LlPrintSetOption(LlPrintOption.Copies, 1);
			}

			// For labels and cards the remembered copy count is shown in the dialog; for lists the
			// dialog offers only copies that the printer itself makes. Afterwards the start page
			// is forced to 1, and unless the output is PreviewControl, the dialog's destination
			// decides whether a preview is shown.
			if (showPrintOptions && !this.IsRunningInWebApp())
			{
				if (bSingleRecord)
					Core.LlPrintSetOption(LlPrintOption.Copies, iCopies);
				else
					Core.LlPrintSetOption(LlPrintOption.Dialog_OnlyPrinterCopies, 1);

				Core.LlPrintOptionsDialog(windowHandle, dialogTitle);
				Core.LlPrintSetOption(LlPrintOption.StartPage, 1);

				if (printMode != LlPrintMode.PreviewControl)
					bPreview = Core.LlPrintGetOption(LlPrintOption.Dialog_Destination) == LlConst.LL_DESTINATION_PRV;

				// copies of labels and cards are printed by repeating each page
				if (bSingleRecord)
				{
					// Example: the user picks 3 copies of a label project; iCopies becomes 3, the
					// core is set to 1, and the loop below prints each label page three times.
					iCopies = Core.LlPrintGetOption(LlPrintOption.Copies);
					Core.LlPrintSetOption(LlPrintOption.Copies, 1);
				}
				else if (Core.LlPrintGetOption(LlPrintOption.Copies_Supported) == 0)
				{
					// A list printed on a printer that reports no copy support is set back to a
					// single copy.
					Core.LlPrintSetOption(LlPrintOption.Copies, 1);
				}
			}

			// The printer name is the starting progress box text; a NotifyProgress handler gets it
			// by reference and may change it for later updates.
			string printerName = string.Empty, printerPort = string.Empty;
			Core.LlPrintGetPrinterInfo(ref printerName, ref printerPort);

			string BoxText = printerName;

			// For a preview the project file name is used as the preview name, and the temp path
			// is passed before printing starts.
			if (bPreview || printMode == LlPrintMode.PreviewControl)
			{
				sPreviewFile = projectFile;
				Core.LlPreviewSetTempPath(tempPath);
			}

			if (bSingleRecord)
			{
				// Each pass declares one record's variables and then prints it. The record flagged
				// as last is still printed, since the flag is checked only at the top of the next
				// pass.
				while (!bLastRecord)
				{
					args = new DefineElementsEventArgs(userData, false, iPercent, bLastRecord, false);

					if (IsAutoDefineMode)
						OnAutoDefineVariables(args);
					else
						OnDefineVariables(args);

					iRecord++;

					// Example: record 3 of 8 gives 3/8*100 = 37.5, which Convert.ToInt32 rounds to
					// the even value 38; without a known count the handler's ProgressPercent is
					// used.
					if (IsAutoDefineMode && AdvancedDataBinding && iRecordCount > 0)
						iPercent = Convert.ToInt32((iRecord / (double) iRecordCount) * 100);
					else
						iPercent = args.ProgressPercent;

					bLastRecord = args.IsLastRecord;

					// Percentages from handlers are clamped to 0..100 before reaching
					// NotifyProgress and the progress box.
					if (iPercent < 0)
						iPercent = 0;

					if (iPercent > 100)
						iPercent = 100;

					if (NotifyProgress != null)
					{
						NotifyProgressEventArgs npea = new NotifyProgressEventArgs(ref BoxText, iPercent);
						OnNotifyProgress(npea);
					}

					Core.LlPrintSetBoxText(BoxText, iPercent);

					// Prints the same page iCopies times; an iCopies of 0 or less prints nothing.
					for (int iCopy = iCopies; iCopy > 0; iCopy--)
					{
						// LlPrint is called again until it returns true, with no data redefined
						// between the calls.
						while (!Core.LlPrint())
						{
						}
					}
				}
			}
			else
			{
				// True when the last row did not fit on the page; that row is then sent again on
				// the next page without asking the handler for new data.
				bool bRepeatData = false;

				// The outer loop opens one page per pass and keeps going while a row still has to
				// be repeated, even after the last record has been fetched.
				while (bRepeatData || !bLastRecord)
				{
					// start a new page
					if (bLastRecord && IsAutoDefineMode)
					{
						// In auto mode, once the last record has been read, only a new-page event
						// is raised; variables are not fetched again for the repeated row.
						OnAutoDefineNewPage(new AutoDefineNewPageEventArgs(false));
					}
					else
					{
						// Otherwise variables are fetched for the new page; outside auto mode this
						// also happens for a repeated last row, with IsLastRecord already true.
						args = new DefineElementsEventArgs(userData, false, iPercent, bLastRecord, false);

						if (IsAutoDefineMode)
							OnAutoDefineVariables(args);
						else
							OnDefineVariables(args);

						iPercent = args.ProgressPercent;
						bLastRecord = args.IsLastRecord;
					}

					// A temp-file error is raised again with a hint about rights on the export
					// path and file.
					try
					{
						while (!Core.LlPrint())
						{
						}
					}
					catch(LL_CannotCreateTempFile_Exception)
					{
						throw new LL_CannotCreateTempFile_Exception("No sufficient rights to create a file. When printing to export, make sure you have assigned sufficient rights to Export.Path and Export.File");
					}

					// Once the page index passes the last requested page, printing stops; during a
					// Designer preview to PreviewControl the job is also aborted.
					if (Core.LlPrintGetOption(LlPrintOption.PageIndex) > Core.LlPrintGetOption(LlPrintOption.LastPage))
					{
						if (this.InternalCore(true) != null && AutoDestination == LlPrintMode.PreviewControl)
							Core.LlPrintAbort();

						break;
					}

					// Set when the core reports that the current row overflowed; it ends the row
					// loop so the outer loop opens the next page.
					bool bPageFull = false;

					while (!bPageFull && (bRepeatData || !bLastRecord))
					{
						// A repeated row is sent as it is; only a fresh row raises DefineFields
						// and moves the record counter and progress.
						if (!bRepeatData)
						{
							args = new DefineElementsEventArgs(userData, false, iPercent, bLastRecord, bResetProjectState);

							if (IsAutoDefineMode)
								OnAutoDefineFields(args);
							else
								OnDefineFields(args);

							iRecord++;

							if (IsAutoDefineMode && AdvancedDataBinding && iRecordCount > 0)
								iPercent = Convert.ToInt32((iRecord / (double) iRecordCount) * 100);
							else
								iPercent = args.ProgressPercent;

							bLastRecord = args.IsLastRecord;
							// A handler can ask for a fresh report instance after this row; this
							// is acted on below once the row has fit on the page.
							bResetProjectState = args.ResetProjectState;
						}

						if (iPercent < 0)
							iPercent = 0;

						if (iPercent > 100)
							iPercent = 100;

						if (NotifyProgress != null)
						{
							NotifyProgressEventArgs npea = new NotifyProgressEventArgs(ref BoxText, iPercent);
							OnNotifyProgress(npea);
						}

						Core.LlPrintSetBoxText(BoxText, iPercent);

						// LL_WRN_REPEAT_DATA means the row did not fit. For example, if row 12
						// overflows page 2, bPageFull ends this loop, bRepeatData becomes true,
						// and the outer loop opens page 3 and sends row 12 again.
						bPageFull = Core.LlPrintFields() == LL.LL_WRN_REPEAT_DATA;

						if (!bRepeatData)
						{
							try
							{
								// A chart row is declared only on a row's first attempt, so a
								// repeated row is not counted twice; any exception from this call
								// is ignored.
								if (UseChartFields)
									Core.LlPrintDeclareChartRow(LlDeclareChartRow.ForObjects);
							}
							catch
							{
							}
						}

						// the current record is printed again on the next page
						bRepeatData = bPageFull;

						// Only after a row has fit and before the last record: the table is ended
						// (repeating while rows are still pending), the project state is reset,
						// variables are fetched for the new instance, and its first page is
						// printed.
						if (!bPageFull && bResetProjectState && !bLastRecord)
						{
							while (Core.LlPrintFieldsEnd() == LL.LL_WRN_REPEAT_DATA)
							{
							}

							Core.LlPrintResetProjectState();

							args = new DefineElementsEventArgs(userData, false, iPercent, bLastRecord, false);

							if (IsAutoDefineMode)
								OnAutoDefineVariables(args);
							else
								OnDefineVariables(args);

							while (!Core.LlPrint())
							{
							}

							bResetProjectState = false;
						}
					}
				}

				// After the last row, the table is ended, repeating while the core still has
				// pending rows.
				while (Core.LlPrintFieldsEnd() == LL.LL_WRN_REPEAT_DATA)
				{
				}
			}

			Core.LlPrintEnd();

			// The preview window is shown from the preview name set earlier, and its files are
			// deleted once it is closed.
			if (bPreview)
			{
				Core.LlPreviewDisplay(sPreviewFile, tempPath, windowHandle);
				Core.LlPreviewDeleteFiles(sPreviewFile, tempPath);
			}

			// Incremental preview is restored only if it was switched off here, because no control
			// was set.
			if (printMode == LlPrintMode.PreviewControl)
			{
				if (this.PreviewControl == null)
					IncrementalPreview = bLastIncremental;

				// Example: project "C:\r\inv.lst" gives "C:\r\inv.ll"; with tempPath "D:\t" only
				// the file name is kept, giving "D:\t\inv.ll".
				string sLL = System.IO.Path.ChangeExtension(projectFile, ".ll");

				if (tempPath != string.Empty)
				{
					// resolve temp path relative to temp directory to file name
					string sFileName = System.IO.Path.GetFileName(sLL);
					sLL = System.IO.Path.Combine(tempPath, sFileName);
				}

				// Each supported control type is tested on its own; each type gets the new preview
				// file as a document, a preview file or a file name.
				if (PreviewControl != null)
				{
					if (PreviewControl is PrintPreviewControl)
					{
						PrintPreviewControl ppvc = (PrintPreviewControl) PreviewControl;
						ppvc.Document = new ListLabelDocument(new PreviewFile(sLL, true));
					}

					if (PreviewControl is PrintPreviewDialog)
					{
						PrintPreviewDialog ppvc = (PrintPreviewDialog) PreviewControl;
						ppvc.Document = new ListLabelDocument(new PreviewFile(sLL, true));
					}

					if (PreviewControl is ListLabelDocument)
					{
						ListLabelDocument ldd = (ListLabelDocument) PreviewControl;
						ldd.PreviewFile = new PreviewFile(sLL, true);
					}

					if (PreviewControl is ListLabelPreviewControl)
					{
						ListLabelPreviewControl llpvc = (ListLabelPreviewControl) PreviewControl;
						llpvc.FileName = sLL;
					}
				}
			}
		}

		/// <summary>
		/// Parses the expression with the core, evaluates it, and frees the handle in finally even
		/// if evaluation fails; a handle of 0 means the parse failed and raises
		/// LL_Expression_Exception with the core's error text.
		/// </summary>
		public object EvaluateExpression(string expression, bool includeFields)
		{
			int exprHandle = Core.LlExprParse(expression, includeFields);

			if (exprHandle != 0)
			{
				try
				{
					return Core.LlExprEvaluateVar(exprHandle);
				}
				finally
				{
					Core.LlExprFree(exprHandle);
				}
			}

			throw new LL_Expression_Exception(string.Format("Expression invalid: \"{0}\"", Core.LlExprError()));
		}
		
		/// <summary>
		/// Prints every row of a view as one table level and calls itself for sub-tables that the
		/// core asks for. Level 0 rows also report progress, with CurrentTableNo counting root
		/// tables from 1. The final status from LlPrintFieldsEnd is returned, so a caller can
		/// continue while the core reports LL_WRN_TABLECHANGE.
		/// </summary>
		private int PrintDataView (System.Data.DataView view, int Level, int CurrentTableNo, string sPrintBoxInfo)
		{
			int returnvalue = 0;

			if (view.Count != 0)
			{
				// Progress is split evenly over root tables. Example: 3 root tables give 33 each;
				// table 2 at row 5 of 10 gives 33*1 + round(0.5*33 = 16.5) = 33 + 16 = 49, since
				// Convert.ToInt32 rounds half to even.
				int percentPerTable = 100 / Core.LlPrintDbGetRootTableCount();
				int RowCount = view.Count;

				// The enumerator yields DataRowView items in the view's sort and filter order.
				IEnumerator en = view.GetEnumerator();
				en.Reset();

				int iPos = 0;
				while (en.MoveNext())
				{
					DataRowView drv = (DataRowView) en.Current;
					this.DefineData(drv.Row, Level);

					// Only root rows update the progress box; nested tables are called with table
					// number 0 and never report.
					if (Level == 0)
					{
						int iPercent = percentPerTable * (CurrentTableNo-1) + Convert.ToInt32((iPos / (double) RowCount) * percentPerTable);
						
						if (NotifyProgress != null) // make sure event receivers receive progress notifications
						{
							NotifyProgressEventArgs npea = new NotifyProgressEventArgs(ref sPrintBoxInfo, iPercent);
							OnNotifyProgress(npea);
						}

						Core.LlPrintSetBoxText(sPrintBoxInfo, iPercent);
					}

					// A new-line event comes before every attempt to print the row, including each
					// repeat below.
					OnAutoDefineNewLine(new AutoDefineNewLineEventArgs(false));

					returnvalue = Core.LlPrintFields();

					// While the row overflows, a new page is raised and printed and the same row
					// is sent again.
					while (returnvalue == LL.LL_WRN_REPEAT_DATA)
					{
						OnAutoDefineNewPage(new AutoDefineNewPageEventArgs(false));
	
						Core.LlPrint();
						OnAutoDefineNewLine(new AutoDefineNewLineEventArgs(false));
						returnvalue = Core.LlPrintFields();
					}

					// Stops the rows of this view once the requested page range is exceeded,
					// aborting during a Designer preview to PreviewControl.
					if (Core.LlPrintGetOption(LlPrintOption.PageIndex) > Core.LlPrintGetOption(LlPrintOption.LastPage))
					{
						if (this.InternalCore(true) != null && AutoDestination == LlPrintMode.PreviewControl)
						{
							Core.LlPrintAbort();
						}
						break;
					}

					// LL_WRN_TABLECHANGE means the core wants a sub-table for this row. The static
					// table is printed without data; any other table comes from the row's child
					// view for the core's current relation. The status of each sub-table decides
					// whether another follows.
					while (returnvalue == LL.LL_WRN_TABLECHANGE)
					{
						DataView dv;

						// "LLStaticTable", registered in PassDataStructure, has no rows; its
						// fields are printed once, with repeats, and its end is flushed.
						if (Core.LlPrintDbGetCurrentTable() == "LLStaticTable")
						{
							returnvalue = Core.LlPrintFields();

							while (returnvalue == LL.LL_WRN_REPEAT_DATA)
							{
								Core.LlPrint();
								returnvalue = Core.LlPrintFields();
							}

							do 
							{
								returnvalue = Core.LlPrintFieldsEnd();
							}
							while (returnvalue == LL.LL_WRN_REPEAT_DATA);
						}
						else
						{
							// The relation name comes from the core and is looked up in the
							// DataSet, so only relations registered in PassDataStructure are
							// expected here.
							dv = drv.CreateChildView(m_oDataSet.Relations[Core.LlPrintDbGetCurrentTableRelation()]);

							// A missing child view is reported through LLException.CheckReturn
							// with the no-data code.
							if (dv == null)
								LLException.CheckReturn(LLException.LL_ERR_NODATA);

							// With a DataViewManager, the child view takes that table's configured
							// RowFilter.
							if (this.m_oDataViewManager != null)
								dv.RowFilter = m_oDataViewManager.DataViewSettings[dv.Table.TableName].RowFilter;

							// The sort order chosen in the Designer is one of the "Column
							// ASC"/"Column DESC" names registered in PassDataStructure, which
							// DataView.Sort accepts directly.
							string s = Core.LlPrintDbGetCurrentTableSortOrder();

							if (s != null && s.Length != 0)
								dv.Sort = s;

							// Sub-tables go one level deeper with table number 0, so they neither
							// define master variables nor report progress.
							returnvalue = PrintDataView(dv, Level+1, 0, sPrintBoxInfo);
						}
					}

					// An extra bound on the row loop: the enumerator is left after RowCount plus
					// one rows.
					iPos++;
					if (iPos > RowCount) 
						break;
					
				}// < -- while (en.MoveNext())

			}// < -- if (view.Count != 0)

			// Runs for empty views too, so every table the core opened is ended; each repeat is
			// preceded by a new-page event.
			returnvalue = Core.LlPrintFieldsEnd();

			while (returnvalue == LL.LL_WRN_REPEAT_DATA)
			{
				OnAutoDefineNewPage(new AutoDefineNewPageEventArgs(false));
				returnvalue = Core.LlPrintFieldsEnd();
			}

			return returnvalue;
		}

		private void DefineData(System.Data.DataRow Row, int Level)
		{
			this.DefineData(Row, string.Empty, Level, 0);
		}

		/// <summary>
		/// Defines a row's columns as fields, or at Level 0 with AsVariables as variables, when a
		/// prefix is given or the project uses any name starting with the table name. It then
		/// follows each relation in which the row's table is the child. Every parent row whose
		/// prefixed names the project uses is defined recursively, so related master data appears
		/// under relation-qualified names.
		/// </summary>
		private void DefineData(System.Data.DataRow Row, string Prefix, int Level, int RecursionLevel)
		{
			// The visited set is per top-level call, so each row walk can follow every relation
			// once.
			if (RecursionLevel == 0)
				m_VisitedRelations.Clear();

			// Asks the core whether any field or variable matching "TableName*" is in use, and
			// skips tables the project does not reference; nested calls always pass, because they
			// come with a prefix.
			if ((Prefix != null && Prefix.Length != 0) || (Core.LlPrintIsFieldUsed(Row.Table.TableName + "*") || Core.LlPrintIsVariableUsed(Row.Table.TableName + "*")))
			{
				// Every level except the top in AsVariables mode becomes fields; the else branch
				// covers the top level in AsVariables mode.
				if (Level != 0 || Level == 0 && AutoMasterMode != LlAutoMasterMode.AsVariables)
				{
					if (Prefix == null || Prefix.Length == 0)
						Fields.AddFromDataRow(Row, AutoDefineField);
					else
						Fields.AddFromDataRow(Row, Prefix, AutoDefineField);

				}
				else if (Level == 0 && AutoMasterMode == LlAutoMasterMode.AsVariables)
				{
					if (Prefix == null || Prefix.Length == 0)
						Variables.AddFromDataRow(Row, AutoDefineVariable);
					else
						Variables.AddFromDataRow(Row, Prefix, AutoDefineVariable);
				}

				// Only relations where the current table is the child are followed, so the walk
				// goes from detail rows up to their parent rows.
				foreach(DataRelation Relation in m_oDataSet.Relations)
				{
					
					if (Row.Table.TableName == Relation.ChildTable.TableName)
					{
						string sParentRelation = Prefix + Relation.ChildTable.TableName + "." + Relation.ChildColumns[0].ColumnName + "@" + Relation.ParentTable.TableName + "." + Relation.ParentColumns[0].ColumnName;
						string sRelation;

						// skip visited relations and self relations below the first recursion level
						if (!this.m_VisitedRelations.Contains(sParentRelation) 
							&& !((Relation.ParentTable.TableName == Relation.ChildTable.TableName) && (RecursionLevel > 0)))
						{
							this.m_VisitedRelations.Add(sParentRelation);

							// find relation expression
							if (Prefix == null || Prefix.Length == 0)
								sRelation = sParentRelation + ":";
							else
							{
								// last relation did not have a name
								if (!Prefix.EndsWith(":"))
								{
									// A prefix without a trailing colon already ends in the child
									// table's name, so only the column and parent part are added.
									sRelation = Prefix + "." + Relation.ChildColumns[0].ColumnName + "@" + Relation.ParentTable.TableName + "." + Relation.ParentColumns[0].ColumnName + ":";
								}
								else // last relation had a name preceeding it 
								{
									sRelation = Prefix + Relation.ChildTable.TableName + "." + Relation.ChildColumns[0].ColumnName + "@" + Relation.ParentTable.TableName + "." + Relation.ParentColumns[0].ColumnName + ":";
								}
							}

							// The parent row is fetched only when the project uses a name under
							// this relation prefix.
							if (Core.LlPrintIsFieldUsed(sRelation + "*") || Core.LlPrintIsVariableUsed(sRelation + "*"))
							{							
								DataRow row = null;
								// The first parent row is used; with none, an empty row of the
								// parent table still defines the names.
								DataRow[] rows = Row.GetParentRows(Relation);

								// table has data for row
								if (rows.Length > 0)
								{
									row = rows[0];
								}
								else // table has no data, get default row or schema row
								{
									row = this.GetSchemaRow(Relation.ParentTable);
								}						

								this.DefineData(row, sRelation, Level, RecursionLevel + 1);
							}
						}
					}// < -- if (Row.Table.TableName == Relation.ChildTable.TableName)

				}// <-- foreach(DataRelation Relation in m_oDataSet.Relations)
			}
		}

		/// <summary>
		/// DataTable.NewRow creates a row with the table's columns and default values without
		/// adding it to the table, so the schema is available even for empty tables.
		/// </summary>
		protected DataRow GetSchemaRow (DataTable dt)
		{			
			// A row is needed to retrieve the table schema when no data is present:
			// return a new, empty row.
			return dt.NewRow();
		}

		/// <summary>
		/// Tells the core about the bound tables, relations and sort orders, and defines each
		/// table's first row so that field names exist. With no DataMember, every table and
		/// relation of the DataSet is registered; with one, that table becomes the root and its
		/// related children are added recursively. The finally block always raises the design-time
		/// page and line events.
		/// </summary>
		internal void PassDataStructure()
		{
			try
			{
				// Shows the wait cursor while the structure is passed; the finally block restores
				// it.
				Cursor.Current = Cursors.WaitCursor;

				// The table list is started with a null table call, passedTables is cleared, and
				// the static table that the print loops treat specially is always added first.
				Core.LlDbAddTable(null);
				this.passedTables.Clear();
				Core.LlDbAddTable("LLStaticTable");

				// Only DataViewManager and DataSet sources set m_oDataSet here; the manager is
				// kept so its views and filters are used.
				if (DataSource is DataViewManager)
				{
					DataViewManager viewManager = (DataViewManager) DataSource;
					m_oDataSet = viewManager.DataSet;
					m_oDataViewManager = viewManager;
				}
				else if (DataSource is DataSet)
				{
					m_oDataSet = (System.Data.DataSet) DataSource;	
				}

				if ((DataMember == null) || (DataMember.Length == 0))
				{
					foreach (DataTable dt in m_oDataSet.Tables)
					{
						// passedTables keeps a table from being registered twice.
						if (!this.passedTables.Contains(dt.TableName))
						{
							AutoDefineDataItemEventArgs args = new AutoDefineDataItemEventArgs(dt.TableName, dt.TableName);
							OnAutoDefineTable(args);

							// A suppressed table is neither registered nor given sort orders; the
							// handler may change only the Name it gets, which here is not passed
							// on for the table.
							if (!args.Suppress)
							{
								Core.LlDbAddTable(dt.TableName);
								this.passedTables.Add(dt.TableName);

								// retrieve data of first row (master data)
								if (m_oDataViewManager == null)
								{
									// Tables are defined at Level 1, so their columns always
									// become fields, using the first row, or an empty row when
									// there is none.
									if (dt.Rows.Count != 0)
									{
										this.DefineData(dt.DefaultView[0].Row, 1);
									}
									else
									{
										DefineData(this.GetSchemaRow(dt), 1);
									}

								}
								else // we have to create new view because the table may not be sorted Ascending by ID
								{
									// With a DataViewManager the first row is taken from a view
									// built with the manager's settings, so it matches what will
									// print.
									DataView dv = m_oDataViewManager.CreateDataView(dt);

									if (dv.Count != 0)
									{
										this.DefineData(dv[0].Row, 1);
									}
									else
									{
										DefineData(this.GetSchemaRow(dv.Table), 1);
									}
								}

								// Each column gets two sort orders. Example: column Price gives
								// "Price ASC" and "Price DESC", shown with " [+]" and " [-]" after
								// the dictionary's display name; a handler may suppress or rename
								// each one.
								foreach (System.Data.DataColumn dc in dt.Columns)
								{
									AutoDefineDataItemEventArgs argsAsc = new AutoDefineDataItemEventArgs(dt.TableName, dc.ColumnName + " ASC");
									OnAutoDefineTableSortOrder(argsAsc);

									if (!argsAsc.Suppress)
										Core.LlDbAddTableSortOrder(dt.TableName, argsAsc.Name, this.Dictionary.Fields.GetItemDisplayName(dc.ColumnName, true) + " [+]");

									AutoDefineDataItemEventArgs argsDesc = new AutoDefineDataItemEventArgs(dt.TableName, dc.ColumnName + " DESC");
									OnAutoDefineTableSortOrder(argsDesc);

									if (!argsDesc.Suppress)
										Core.LlDbAddTableSortOrder(dt.TableName, argsDesc.Name, this.Dictionary.Fields.GetItemDisplayName(dc.ColumnName, true) + " [-]");
								}
							}
						}						
					}

					// Relations are registered as child table, parent table and relation name, the
					// same name PrintDataView uses to look up the relation.
					foreach (DataRelation rel in m_oDataSet.Relations)
					{
						AutoDefineDataItemEventArgs args = new AutoDefineDataItemEventArgs(string.Empty, rel.RelationName);
						OnAutoDefineTableRelation(args);

						if (!args.Suppress)
							Core.LlDbAddTableRelation(rel.ChildTable.TableName, rel.ParentTable.TableName, rel.RelationName);
					}
				}// if ((DataMember == null) || (DataMember.Length == 0))
				else
				{
					// An unknown DataMember is reported through LLException.CheckReturn with the
					// no-data code.
					if (m_oDataSet.Tables[DataMember] == null)
						LLException.CheckReturn(LLException.LL_ERR_NODATA);

					AutoDefineDataItemEventArgs args = new AutoDefineDataItemEventArgs(DataMember, DataMember);
					OnAutoDefineTable(args);

					if (!args.Suppress)
					{
						Core.LlDbAddTable(DataMember);
						this.passedTables.Add(DataMember);

						// In AsVariables mode the DataMember table is declared as master table,
						// and its first row is defined at Level 0, so its columns become
						// variables.
						if (AutoMasterMode == LlAutoMasterMode.AsVariables)
							Core.LlDbSetMasterTable(DataMember);

						DataTable dt = m_oDataSet.Tables[DataMember];

						// retrieve data of first row (master data)
						if (m_oDataViewManager == null)
						{
							if (dt.DefaultView.Count != 0)
							{
								this.DefineData(dt.DefaultView[0].Row, 0);
							}
							else
							{
								DefineData(this.GetSchemaRow(dt), 0);
							}
						}
						else // we have to create new view because the table may not be sorted Ascending by ID
						{
							DataView dv = m_oDataViewManager.CreateDataView(dt);

							if (dv.Count != 0)
							{
								this.DefineData(dv[0].Row, 0);
							}
							else
							{
								DefineData(this.GetSchemaRow(dv.Table), 0);
							}
							
						}

						foreach (System.Data.DataColumn dc in dt.Columns)
						{
							AutoDefineDataItemEventArgs argsAsc = new AutoDefineDataItemEventArgs(dt.TableName, dc.ColumnName + " ASC");
							OnAutoDefineTableSortOrder(argsAsc);

							if (!argsAsc.Suppress)
								Core.LlDbAddTableSortOrder(dt.TableName, argsAsc.Name, this.Dictionary.Fields.GetItemDisplayName(dc.ColumnName, true) + " [+]");

							AutoDefineDataItemEventArgs argsDesc = new AutoDefineDataItemEventArgs(dt.TableName, dc.ColumnName + " DESC");
							OnAutoDefineTableSortOrder(argsDesc);

							if (!argsDesc.Suppress)
								Core.LlDbAddTableSortOrder(dt.TableName, argsDesc.Name, this.Dictionary.Fields.GetItemDisplayName(dc.ColumnName, true) + " [-]");
						}
					}

					// Related child tables are added depth first after the root table, whether or
					// not the root was suppressed.
					DefineChildTables(m_oDataSet.Tables[DataMember]);
				}
			}
			finally 
			{
				// These run even when an exception was raised above, with the design flag set, so
				// handlers can add their own virtual names.
				OnAutoDefineNewPage(new AutoDefineNewPageEventArgs(true));
				OnAutoDefineNewLine(new AutoDefineNewLineEventArgs(true));

				Cursor.Current	= Cursors.Default;
			}			
		}

		/// <summary>
		/// Adds each child table of dt once, with its first-row fields, sort orders and parent
		/// relation, and then descends into its own children; suppressed tables are not descended
		/// into.
		/// </summary>
		protected virtual void DefineChildTables(DataTable dt)
		{
			foreach (DataRelation rel in dt.ChildRelations)
			{
				if (!this.passedTables.Contains(rel.ChildTable.TableName))
				{
					// The table is marked as passed before AutoDefineTable is raised, so a
					// suppressed table is not offered again through another relation.
					this.passedTables.Add(rel.ChildTable.TableName);

					AutoDefineDataItemEventArgs args = new AutoDefineDataItemEventArgs(rel.ChildTable.TableName, rel.ChildTable.TableName);
					OnAutoDefineTable(args);
					
					if (!args.Suppress)
					{
						Core.LlDbAddTable(rel.ChildTable.TableName);

						// retrieve data of first row (child data)
						if (m_oDataViewManager == null)
						{
							if (rel.ChildTable.DefaultView.Count != 0)
							{
								this.DefineData(rel.ChildTable.DefaultView[0].Row, 1);
							}
							else
							{
								DefineData(this.GetSchemaRow(rel.ChildTable), 1);
							}
						}
						else // we have to create new view because the table may not be sorted Ascending by ID
						{
							DataView dv = m_oDataViewManager.CreateDataView(rel.ChildTable);

							if (dv.Count != 0)
							{
								this.DefineData(dv[0].Row, 1);
							}
							else
							{
								DefineData(this.GetSchemaRow(dv.Table), 1);
							}
						}

						foreach (System.Data.DataColumn dc in rel.ChildTable.Columns)
						{
							AutoDefineDataItemEventArgs argsAsc = new AutoDefineDataItemEventArgs(rel.ChildTable.TableName, dc.ColumnName + " ASC");
							OnAutoDefineTableSortOrder(argsAsc);

							if (!argsAsc.Suppress)
								Core.LlDbAddTableSortOrder(rel.ChildTable.TableName, argsAsc.Name, this.Dictionary.Fields.GetItemDisplayName(dc.ColumnName, true) + " [+]");

							AutoDefineDataItemEventArgs argsDesc = new AutoDefineDataItemEventArgs(rel.ChildTable.TableName, dc.ColumnName + " DESC");
							OnAutoDefineTableSortOrder(argsDesc);

							if (!argsDesc.Suppress)
								Core.LlDbAddTableSortOrder(rel.ChildTable.TableName, argsDesc.Name, this.Dictionary.Fields.GetItemDisplayName(dc.ColumnName, true) + " [-]");
						}

						// The relation is registered after the child table's sort orders; a
						// handler can suppress just the relation.
						AutoDefineDataItemEventArgs argsRel = new AutoDefineDataItemEventArgs(string.Empty, rel.RelationName);
						OnAutoDefineTableRelation(argsRel);

						if (!argsRel.Suppress)
							Core.LlDbAddTableRelation(rel.ChildTable.TableName, rel.ParentTable.TableName, rel.RelationName);

						// continue with child tables
						DefineChildTables(m_oDataSet.Tables[rel.ChildTable.TableName]);
					}
				}
			}
		}

		/// <summary>
		/// Opens the Designer for a DataSet or DataViewManager: passes the full structure first,
		/// asks for the file if requested, and runs the layout call, with the same optional preview
		/// core setup and teardown as SimpleDesign.
		/// </summary>
		protected virtual void AdvancedAutoDesign(string designerTitle, LlProject projectType, string projectFile, bool showFileSelect)
		{
			if (this.IsRunningInWebApp())
				throw new LL_NoWebDesigner_Exception("The Designer is not available in web applications. Make sure to deploy predefined projects or a Winforms application for design.");
			
			this.PassDataStructure();

			string tempProjectFile = projectFile;

			if (showFileSelect)
			{
				Core.LlSelectFileDlgTitleEx(Core.GetActiveWindow(), designerTitle, projectType, ref tempProjectFile);

				if (SaveFilename != null)
					OnSaveFilename(new SaveFilenameEventArgs(tempProjectFile));
			}

			// The file dialog above still sees FileAlsoNew; the layout call gets the type without
			// it.
			projectType &= ~LlProject.FileAlsoNew;

			object pvc = null;
			// Unlike SimpleDesign, the current PreviewControl is saved only when the preview is
			// used, which is the only case where it is restored.
			bool useDesignerPreview = this.AutoDesignerPreview && this.DataSource != null && !(this.DataSource is IDataReader);

			if (useDesignerPreview)
			{
				pvc = this.PreviewControl;
				this.PreviewControl = "LLDesignerPreview";
				this.Core.LlSetOption(LlOption.DesignerPreviewParameter, 1);
				this.Core.LlSetOption(LlOption.DesignerExportParameter, 1);
				this.Core.LlSetOption(LlOption.DesignerPrintSingleThreaded, 1);

				coreForDesignerPrint = new LlCore(this.Core);

				this.DesignerPrintJob += new DesignerPrintJobHandler(AutoDesignerPrintJobHandler);
			}

			try
			{
				// The main core is named explicitly, so the layout never goes to the preview core.
				m_Core.LlDefineLayout(Core.GetActiveWindow(), designerTitle, projectType, tempProjectFile);
			}
			finally
			{
				if (useDesignerPreview)
				{
					this.PreviewControl = pvc;
					coreForDesignerPrint.Dispose();
					coreForDesignerPrint = null;
					this.DesignerPrintJob -= new DesignerPrintJobHandler(AutoDesignerPrintJobHandler);
				}
			}
		}

		/// <summary>
		/// Passes ExportOptions to the core. "Export.Target" is used only in Export mode, where it
		/// selects the export format and keys all other parameters; in Preview modes the target
		/// stays empty. Example: in Export mode, {"Export.Target":"PDF","Export.File":"a.pdf"}
		/// selects PDF and then sets Export.File for "PDF".
		/// </summary>
		protected void SetExportOptions(LlPrintMode printMode)
		{
			string exportTarget = string.Empty;

			// set known and irregular options
			if (this.ExportOptions.Contains("Export.Target") && printMode == LlPrintMode.Export)
			{
				// The target is also sent as the export print option string, before any other
				// parameter.
				exportTarget = this.ExportOptions["Export.Target"].ToString();
				this.Core.LlPrintSetOptionString(LlPrintOptionString.Export, exportTarget);
			}

			// set remaining options
			foreach (string key in this.ExportOptions.Keys)
			{
				// Pairs with a null value or an empty key are skipped, and the target key is never
				// sent again as a parameter.
				string val = this.ExportOptions[key];

				if (val != null && key != null && key.Length != 0 && key != "Export.Target")
					this.Core.LlXSetParameter(LlExtensionType.Export, exportTarget, key, val);
			}

			// In a web application every target other than "PRV" gets Export.Quiet set to 1 and
			// Export.SignResult set to 0, after the user's options, which replaces any value the
			// user gave for these two keys.
			bool bInWebApp = this.IsRunningInWebApp();

			if (bInWebApp && exportTarget != "PRV")
				this.Core.LlXSetParameter(LlExtensionType.Export, exportTarget, "Export.Quiet", "1");

			if (bInWebApp && exportTarget != "PRV")
				this.Core.LlXSetParameter(LlExtensionType.Export, exportTarget, "Export.SignResult", "0");			
		}

		/// <summary>
		/// Prints a DataSet or DataViewManager relationally. It picks the master rows and starts
		/// the job, then walks root tables through PrintDataView for as long as the core asks for
		/// table changes. In AsVariables mode this walk repeats once per master row, with the
		/// project state reset and the next master row defined as variables. Preview handling at
		/// the end matches SimplePrint.
		/// </summary>
		protected virtual void AdvancedAutoPrint(string projectFile, bool showFileSelect, LlPrintMode printMode, LlBoxType boxType, IntPtr windowHandle, string dialogTitle, bool showPrintOptions, string tempPath)
		{
			bool bPreview = printMode == LlPrintMode.Preview;
			bool bLastIncremental = this.IncrementalPreview;

			int iMasterRowCount = 0; 

			// The temp path is set before anything else when one is given, and again below for
			// preview output.
			if (tempPath != null)
				Core.LlPreviewSetTempPath(tempPath);

			// Unlike SimplePrint, this method fills m_oDataSet itself, since PassDataStructure is
			// called only later.
			if (DataSource is DataViewManager)
			{
				DataViewManager viewManager = (DataViewManager) DataSource;
				m_oDataSet = viewManager.DataSet;
				m_oDataViewManager = viewManager;
			}
			else if (DataSource is DataSet)
			{
				m_oDataSet = (DataSet) DataSource;	
			}

			// Same preparation for PreviewControl output as in SimplePrint.
			if (printMode == LlPrintMode.PreviewControl)
			{
				if (this.PreviewControl == null)
					IncrementalPreview = false;

				if (PreviewControl is PrintPreviewControl)
				{
					PrintPreviewControl ppvc = (PrintPreviewControl) PreviewControl;

					if (ppvc.Document != null)
						((System.ComponentModel.Component)ppvc.Document).Dispose();
				}
				else
				{
					if (PreviewControl is ListLabelPreviewControl)
					{
						ListLabelPreviewControl llpvc = (ListLabelPreviewControl) PreviewControl;
						llpvc.FileName = string.Empty;
					}
				}			
			}

			// project file can change...
			string tempProjectFile = projectFile;

			// In AsVariables mode each master row becomes its own report instance, with its
			// columns as variables.
			bool bMaster = AutoMasterMode == LlAutoMasterMode.AsVariables;

			int iMasterCount = 0;
			DataRowView drvMaster = null;
			IEnumerator enMaster = null;

			// The master enumerator exists only when DataMember is set; without a manager, the
			// count comes from the table's rows, not from the view.
			if (DataMember != null && DataMember.Length != 0)
			{
				DataTable dt = m_oDataSet.Tables[DataMember];

				if (m_oDataViewManager == null)
				{
					enMaster = dt.DefaultView.GetEnumerator();
					iMasterRowCount = dt.Rows.Count;
				}
				else
				{
					DataView view = m_oDataViewManager.CreateDataView(dt);
					enMaster = view.GetEnumerator();
					iMasterRowCount = view.Count;
				}
			}

			// The file dialog always asks for a list project here, whatever type the caller
			// passed.
			if (showFileSelect && !this.IsRunningInWebApp())
			{
				Core.LlSelectFileDlgTitleEx(Core.GetActiveWindow(), dialogTitle, LlProject.List, ref tempProjectFile);

				if (SaveFilename != null)
					OnSaveFilename(new SaveFilenameEventArgs(tempProjectFile));
			}

			Core.FileNamePendingPrint = tempProjectFile;
			// The structure is passed after the chosen file is recorded, and before the job is
			// started.
			this.PassDataStructure();

			if (this.IsRunningInWebApp() && projectFile == string.Empty)
				throw new LL_CfgNotFound_Exception("Make sure to set the AutoDesignerFile property to the project of your choice!");

			LlBoxType bt = boxType;

			if (this.IsRunningInWebApp())
				bt = LlBoxType.None;

			// This path always starts a list project, owned by the core's active window.
			Core.LlPrintWithBoxStart(LlProject.List, tempProjectFile, printMode, bt, Core.GetActiveWindow(), dialogTitle );

			if (this.IsRunningInWebApp() && ExportOptions.Count == 0 && this.DefinePrintOptions == null)
				throw new LL_NoDestination_Exception("No destination error - make sure to add \"Export.File\", \"Export.Target\" and \"Export.Path\" to the ExportOptions enumeration!");

			this.OnDefinePrintOptions(System.EventArgs.Empty);

			if (printMode == LlPrintMode.Export || printMode == LlPrintMode.Preview || printMode == LlPrintMode.PreviewControl)
				SetExportOptions(printMode);

			// Unlike SimplePrint, lists here always offer only printer copies in the dialog.
			if (showPrintOptions && !this.IsRunningInWebApp())
			{
				Core.LlPrintSetOption(LlPrintOption.Dialog_OnlyPrinterCopies, 1);
				Core.LlPrintOptionsDialog(Core.GetActiveWindow(), dialogTitle);
				Core.LlPrintSetOption(LlPrintOption.StartPage, 1);

				// update
				if (printMode != LlPrintMode.PreviewControl)
					bPreview = Core.LlPrintGetOption(LlPrintOption.Dialog_Destination) == LlConst.LL_DESTINATION_PRV;
			}
	
			string printerName = string.Empty, printerPort = string.Empty;
			Core.LlPrintGetPrinterInfo(ref printerName, ref printerPort);

			string BoxText;
			
			// A title, when given, is used as the progress box text; otherwise the printer name
			// is.
			if (dialogTitle == null || dialogTitle.Length == 0)
				BoxText = printerName;
			else
				BoxText = dialogTitle;
			
			if (bPreview || printMode == LlPrintMode.PreviewControl)
				Core.LlPreviewSetTempPath(tempPath);
			
			// AsVariables mode needs a DataMember and at least one row, and each missing one
			// raises LL_NoData_Exception; the first master row is then defined as variables at
			// Level 0.
			if (bMaster)
			{
				if (enMaster == null)
					throw new LL_NoData_Exception("Please choose a data member when setting AutoMasterMode to AsVariables.");

				enMaster.Reset();

				if (!enMaster.MoveNext())
					throw new LL_NoData_Exception("Database contains no data or is not accessible.");

				drvMaster = (DataRowView) enMaster.Current;
				this.DefineData(drvMaster.Row, 0);
			}

			// In master mode tables are printed at Level 1, so their rows become fields and do not
			// report per-row progress; progress then advances per master row instead.
			int iLevel = bMaster ? 1 : 0;

			// Each page start is preceded by a new-page event, and LlPrint is repeated with
			// another event until it returns true.
			OnAutoDefineNewPage( new AutoDefineNewPageEventArgs(false));

			try
			{
				while (!Core.LlPrint())
				{
					OnAutoDefineNewPage(new AutoDefineNewPageEventArgs(false));
				}
			}
			catch(LL_CannotCreateTempFile_Exception)
			{
				throw new LL_CannotCreateTempFile_Exception("No sufficient rights to create a file. When printing to export, make sure you have assigned sufficient rights to Export.Path and Export.File");
			}

			// One pass per master row, or a single pass without master mode; it stops once the
			// page range is exceeded.
			while (Core.LlPrintGetOption(LlPrintOption.PageIndex) <= Core.LlPrintGetOption(LlPrintOption.LastPage))
			{
				int iTable = 0;
				int iReturnValue = 0;
				
				// The core names each root table in turn; the loop continues while PrintDataView
				// reports LL_WRN_TABLECHANGE and does nothing when no root table is registered.
				if (Core.LlPrintDbGetRootTableCount() != 0)
				{
					do
					{
						if (Core.LlPrintDbGetCurrentTable() == "LLStaticTable")
						{
							iReturnValue = Core.LlPrintFields();

							while (iReturnValue == LL.LL_WRN_REPEAT_DATA)
							{
								Core.LlPrint();
								iReturnValue = Core.LlPrintFields();
							}

							do 
							{
								iReturnValue = Core.LlPrintFieldsEnd();
							}
							while (iReturnValue == LL.LL_WRN_REPEAT_DATA);
						}
						else
						{
							// The current table name is looked up in the DataSet; an unknown name
							// is reported through LLException.CheckReturn.
							System.Data.DataTable dtActual = m_oDataSet.Tables[Core.LlPrintDbGetCurrentTable()];

							if (dtActual == null)
								LLException.CheckReturn(LLException.LL_ERR_NODATA);

							System.Data.DataView dv;
							
							// In master mode, a table linked by a relation prints only the current
							// master row's children, filtered like the manager's table when a
							// manager exists; otherwise the whole table is printed.
							if (bMaster && Core.LlPrintDbGetCurrentTableRelation() != string.Empty)
							{
								dv = drvMaster.CreateChildView(m_oDataSet.Relations[Core.LlPrintDbGetCurrentTableRelation()]);
								
								if (dv == null)
									LLException.CheckReturn(LLException.LL_ERR_NODATA);

								if (this.m_oDataViewManager != null)
									dv.RowFilter = m_oDataViewManager.DataViewSettings[dv.Table.TableName].RowFilter;
							}
							else if (m_oDataViewManager == null)
							{
								dv = dtActual.DefaultView;
							}
							else
							{
								dv = this.m_oDataViewManager.CreateDataView(dtActual);
							}
							
							// The Designer's sort choice, when there is one, is applied as a
							// DataView.Sort string.
							string s = Core.LlPrintDbGetCurrentTableSortOrder();
							
							if (s != null && s.Length != 0)
								dv.Sort = s;
			
							// Root tables are numbered from 1 for progress splitting in
							// PrintDataView.
							iTable++;
							iReturnValue = this.PrintDataView(dv, iLevel, iTable, BoxText);
						}

					}// < --do
					while (iReturnValue == LL.LL_WRN_TABLECHANGE);
				}

				if (!bMaster)
					break;

				// Stops after as many passes as there are master rows, even if the enumerator
				// would yield more.
				if (++iMasterCount > iMasterRowCount)
					break;

				if (!enMaster.MoveNext())
					break;

				drvMaster = (DataRowView) enMaster.Current;
				// Example: after the 2nd of 5 master rows, 2/5*100 gives 40 percent.
				int iPercent = Convert.ToInt32((iMasterCount / (double) iMasterRowCount) * 100);

				if (NotifyProgress != null) // make sure event receivers receive progress notifications
				{
					NotifyProgressEventArgs npea = new NotifyProgressEventArgs(ref BoxText, iPercent);
					OnNotifyProgress(npea);
				}

				Core.LlPrintSetBoxText(BoxText, iPercent);
				// The next master row starts a fresh report instance: the state is reset, the row
				// is defined as variables, and a page is started.
				Core.LlPrintResetProjectState();
				this.DefineData(drvMaster.Row, 0);

				OnAutoDefineNewPage(new AutoDefineNewPageEventArgs(false));

				while (!Core.LlPrint())
				{
					OnAutoDefineNewPage(new AutoDefineNewPageEventArgs(false));
				}
 
			}// < -- while (Core.LlPrintGetOption(LlPrintOption.PageIndex) <= Core.LlPrintGetOption(LlPrintOption.LastPage))

			// Abort runs only during a Designer preview to PreviewControl; the job is ended in
			// every case.
			if (Core.LlPrintGetOption(LlPrintOption.PageIndex) > Core.LlPrintGetOption(LlPrintOption.LastPage))
			{
				if (this.InternalCore(true) != null && AutoDestination == LlPrintMode.PreviewControl)
				{
					Core.LlPrintAbort();
				}
			}

			Core.LlPrintEnd(0);

			if (bPreview)
			{
				Core.LlPreviewDisplay(tempProjectFile, tempPath, Core.GetActiveWindow());
				Core.LlPreviewDeleteFiles(tempProjectFile, tempPath);
			}

			if (printMode == LlPrintMode.PreviewControl)
			{
				if (this.PreviewControl == null)
					IncrementalPreview = bLastIncremental;

				// The result file is found exactly as in SimplePrint, but from the file chosen in
				// the dialog.
				string sLL = System.IO.Path.ChangeExtension(tempProjectFile, ".ll");

				if (tempPath != string.Empty)
				{
					// resolve temp path relative to temp directory to file name
					string sFileName = System.IO.Path.GetFileName(sLL);
					sLL = System.IO.Path.Combine(tempPath, sFileName);
				}

				if (PreviewControl != null)
				{
					if (PreviewControl is PrintPreviewControl)
					{
						PrintPreviewControl ppvc = (PrintPreviewControl) PreviewControl;
						ppvc.Document = new ListLabelDocument(new PreviewFile(sLL, true));
					}

					if (PreviewControl is PrintPreviewDialog)
					{
						PrintPreviewDialog ppvc = (PrintPreviewDialog) PreviewControl;
						ppvc.Document = new ListLabelDocument(new PreviewFile(sLL, true));
					}

					if (PreviewControl is ListLabelDocument)
					{
						ListLabelDocument ldd = (ListLabelDocument) PreviewControl;
						ldd.PreviewFile = new PreviewFile(sLL, true);
					}

					if (PreviewControl is ListLabelPreviewControl)
					{
						ListLabelPreviewControl llpvc = (ListLabelPreviewControl) PreviewControl;
						llpvc.FileName = sLL;
					}
				}
			}
		}

		/// <summary>
		/// Handles the Designer's print-job requests while the preview core exists. A start request
		/// runs the worker on a new thread and waits until the thread has started; an abort or
		/// finalize request is passed on only if a thread was ever created; a state request returns
		/// 0 when no thread exists.
		/// </summary>
		private void AutoDesignerPrintJobHandler(object sender, DesignerPrintJobEventArgs e)
		{
			switch(e.Function)
			{
				case LlDesignerPrintJob.StartPreview:
				case LlDesignerPrintJob.StartExport:
				
					// The worker receives the request arguments before its thread starts, and
					// workerThread is replaced by each start.
					this.worker.SetEventArgs(e);
					this.workerThread = new System.Threading.Thread(new System.Threading.ThreadStart(this.worker.Print));

					// Preview jobs run at below-normal priority; export jobs keep the default
					// priority.
					if (e.Function == LlDesignerPrintJob.StartPreview)
						workerThread.Priority = System.Threading.ThreadPriority.BelowNormal;

					this.workerThread.Start();
					// The handler returns to the core only after the worker has signalled that its
					// thread is running.
					this.worker.WaitForThreadStart();
					break;

				case LlDesignerPrintJob.AbortExport:
				case LlDesignerPrintJob.AbortPreview:
					if (this.workerThread != null)
						this.worker.Abort();
					break;

				case LlDesignerPrintJob.FinalizeExport:
				case LlDesignerPrintJob.FinalizePreview:
					if (this.workerThread != null)
						this.worker.FinalizePrinting();
					break;

				case LlDesignerPrintJob.GetExportJobState:
				case LlDesignerPrintJob.GetPreviewJobState:
					// The state comes from the worker as an integer return value for the core.
					if (this.workerThread == null)
						e.ReturnValue = 0;
					else
						e.ReturnValue = (int) this.worker.GetThreadState();
					break;
			}
		}

		#endregion

		#region *** properties for print & design methods ***

		[LlCategory(CategoryData), DefaultValue(null), Description("The DataSet used for DataBinding."), Editor(typeof(DataSourceEditor), typeof(System.Drawing.Design.UITypeEditor))] 
		public object DataSource
		{
			get { return m_DataSource; }
			set
			{
				m_DataSource = value;
				// Clearing the manager makes a later non-manager source use plain DefaultViews; a
				// DataViewManager source sets it again when it is printed or designed.
				m_oDataViewManager = null;	// a DataViewManager source sets it again when it is printed or designed
			}
		}

		[LlCategory(CategoryData), DefaultValue(""), Description("The DataMember (TableName) used for DataBinding."), Editor(typeof(DataMemberEditor), typeof(System.Drawing.Design.UITypeEditor))] 
		public string DataMember
		{
			get { return m_DataMember; }
			set { m_DataMember = value;	}
		}

		[Description("Filename of the project file."), LlCategory(CategoryData), DefaultValue(""), Editor(typeof(DesignerFileEditor), typeof(System.Drawing.Design.UITypeEditor))]
		public string AutoDesignerFile
		{
			get { return m_AutoDesignerFile; }
			set { m_AutoDesignerFile = value; }
		}

		[DefaultValueAttribute(LlPrintMode.Preview), Description("Sets the print destination for the databound mode."), LlCategory(CategoryData)] 
		public LlPrintMode AutoDestination
		{
			get { return m_AutoDestination; }
			set { m_AutoDestination = value; }
		}

		[Description("Sets the title for the printoptions dialog in databound mode."), LlCategory(CategoryData), DefaultValue("")] 
		public string AutoDialogTitle
		{
			get { return m_AutoDialogTitle;	}
			set { m_AutoDialogTitle = value; }
		}

		[LlCategory(CategoryData), DefaultValue(LlBoxType.StandardAbort), Description("Sets the progress box type for the databound mode.")] 
		public LlBoxType AutoBoxType
		{
			get { return m_AutoBoxType; }
			set { m_AutoBoxType = value; }
		}

		[DefaultValueAttribute(LlAutoMasterMode.AsFields), Description("Sets the \"mode\" for the Master/Detail - print."), LlCategory(CategoryData)] 
		public LlAutoMasterMode AutoMasterMode
		{
			get { return m_AutoMasterMode; }
			set	{ m_AutoMasterMode = value;	}
		}

		/// <summary>
		/// Stores only the base type (label, card or list), plus NoNameInTitle when given; other
		/// flags are dropped after being checked.
		/// </summary>
		[LlCategory(CategoryData), DefaultValue(LlProject.List), Description("List & Label project type, for the databound mode.")] 
		public LlProject AutoProjectType
		{
			get { return m_AutoProjectType;	}
			set 
			{ 
				m_AutoProjectType = value;	

				// A FileAlsoNew flag sets AutoFileAlsoNew to true; a value without the flag leaves
				// AutoFileAlsoNew as it was.
				if ((m_AutoProjectType & LlProject.FileAlsoNew) == LlProject.FileAlsoNew)
				{
					this.AutoFileAlsoNew = true;					
				}

				// Example: Card combined with FileAlsoNew and NoNameInTitle is stored as Card |
				// NoNameInTitle, and AutoFileAlsoNew becomes true.
				if ((m_AutoProjectType & (LlProject) 15) == LlProject.Label)
					m_AutoProjectType = LlProject.Label;
				else if ((m_AutoProjectType & (LlProject) 15) == LlProject.Card)
					m_AutoProjectType = LlProject.Card;
				else if ((m_AutoProjectType & (LlProject) 15) == LlProject.List)
					m_AutoProjectType = LlProject.List;

				if ((value & LlProject.NoNameInTitle) == LlProject.NoNameInTitle)
					m_AutoProjectType |= LlProject.NoNameInTitle;
			}
		}

		[LlCategory(CategoryData), DefaultValue(true), Description("Determines if it is allowed to create a new project file in databound mode.")] 
		public bool AutoFileAlsoNew
		{
			get { return m_AutoFileAlsoNew; }
			set	
			{ 
				m_AutoFileAlsoNew = value;
			}
		}

		[DefaultValue(true), LlCategory(CategoryData), Description("Determines if the the print-options dialog should be displayed in databound mode.")] 
		public bool AutoShowPrintOptions
		{
			get { return m_AutoShowPrintOptions; }
			set { m_AutoShowPrintOptions = value; }
		}

		[LlCategory(CategoryData), DefaultValue(true), Description("Determines if a file selection dialog should be displayed in databound mode.")] 
		public bool AutoShowSelectFile
		{
			get { return m_AutoShowSelectFile; }
			set { m_AutoShowSelectFile = value; }
		}

		/// <summary>
		/// Reads the "LastFile" value from a per-process key under the current user's registry
		/// hive; a missing key or value gives an empty string, because Convert.ToString turns null
		/// into "".
		/// </summary>
		[Browsable(false)]
		public string LastDesignerFile
		{
			get
			{
				string sRegKey = String.Format("Software\\evrilix\\CMBTLL\\{0}", Process.GetCurrentProcess().ProcessName);
				// The key is disposed when the return expression has been evaluated.
				using (RegistryKey myRegKey = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(sRegKey))

                return Convert.ToString(myRegKey == null ? null : myRegKey.GetValue("LastFile"));
			}
		}

		#endregion *** properties for print & design methods ***

		#region *** callbacks and private helpers ***

		/// <summary>
		/// Only stores both values; nothing is checked or loaded until a Design or Print call.
		/// </summary>
		public virtual void SetDataBinding(object dataSource, string dataMember)
		{
			DataSource = dataSource;
			DataMember = dataMember;
		}

		public virtual void SetDataBinding(object dataSource)
		{
			SetDataBinding(dataSource, "");
		}

		/// <summary>
		/// At run time, with both DataMember and DataSource set, opens the record cursor and runs
		/// one name-declaring pass through the auto-define methods; an empty source raises
		/// LL_NoData_Exception here.
		/// </summary>
		protected virtual void DefineBoundData()
		{
			if (!this.DesignMode && m_DataMember != null && m_DataMember.Length != 0 && m_DataSource != null)
			{
				int iPercent = 0;
				int userData = 0;
				bool bLastRecord = false;

				// DesignMode is false inside this branch, so InitDataBinding treats an empty
				// source as an error.
				InitDataBinding(this.DesignMode);

				ChartFields.Clear();
				Variables.Clear();

				DefineElementsEventArgs args = new DefineElementsEventArgs(userData, true, iPercent, bLastRecord, false);
				OnAutoDefineVariables(args);

				Fields.Clear();

				args = new DefineElementsEventArgs(userData, true, iPercent, bLastRecord, false);
				OnAutoDefineFields(args);
			}
		}

		/// <summary>
		/// Chooses the relational Designer path for a DataSet or DataViewManager list project with
		/// AdvancedDataBinding on and AutoMasterMode other than None; anything else goes through
		/// SimpleDesign with the record cursor in auto-define mode.
		/// </summary>
		protected virtual void AutoDesign(string designerTitle, LlProject projectType, string projectFile, bool showFileSelect)
		{
			// Names from earlier runs are removed before either path defines new ones.
			Fields.Clear();
			Variables.Clear();

			try
			{
				if (AdvancedDataBinding 
					&& (DataSource is DataSet || DataSource is DataViewManager) 
					&& this.VerifyProjectType(projectType, LlProject.List) 
					&& AutoMasterMode != LlAutoMasterMode.None)
				{
					AdvancedAutoDesign(designerTitle, projectType, projectFile, showFileSelect);
					// After the relational Designer returns, the core's table list is closed with
					// a null table call.
					Core.LlDbAddTable(null);
				}
				else
				{
					// The design flag tells InitDataBinding to accept an empty source.
					IsAutoDefineMode = true;
					InitDataBinding(true);
					SimpleDesign(null, Core.GetActiveWindow(), designerTitle, projectType, projectFile, showFileSelect);
				}
			}
			finally
			{
				// The core job's print state is ended, and auto-define mode is switched off,
				// whichever path ran and even after an error.
				Core.LlPrintEnd();
				IsAutoDefineMode = false;
			}
		}

		/// <summary>
		/// Mirrors AutoDesign for printing, using the same test between AdvancedAutoPrint and
		/// SimplePrint over the record cursor.
		/// </summary>
		protected virtual void AutoPrint(LlProject projectType, string projectFile, bool showFileSelect, LlPrintMode printMode, LlBoxType boxType, IntPtr windowHandle, string dialogTitle, bool showPrintOptions, string tempPath)
		{
			try
			{
				IsAutoDefineMode = true;

				if (AdvancedDataBinding 
					&& (DataSource is DataSet || DataSource is DataViewManager) 
					&& this.VerifyProjectType(projectType, LlProject.List) 
					&& AutoMasterMode != LlAutoMasterMode.None)
				{
					AdvancedAutoPrint(projectFile, showFileSelect, printMode, boxType, windowHandle, dialogTitle, showPrintOptions, tempPath);
					Core.LlDbAddTable(null);
				}
				else
				{
					// Outside design mode an empty source raises LL_NoData_Exception before any
					// print job is started.
					InitDataBinding(false);
					SimplePrint(null, projectType, projectFile, showFileSelect, printMode, boxType, windowHandle, null, showPrintOptions, tempPath);
				}
			}
			finally
			{
				Core.LlPrintEnd();
				IsAutoDefineMode = false;
			}
		}

		/// <summary>
		/// Declares one name with a placeholder value whose type matches dataType. DateTime gets
		/// the current time, bool gets false, and any numeric type listed gets the int 0; decimal,
		/// for example, also gets int 0. Any other type, Guid for example, gets an empty string.
		/// </summary>
		public void DefineSchemaElement(string name, Type dataType, bool asFields)
		{
			object value;

			if (dataType == typeof(DateTime))
				value = DateTime.Now;
			else if (dataType == typeof(bool))
				value = false;
			else if (dataType == typeof(short) || dataType == typeof(int) || dataType == typeof(long) || dataType == typeof(float) || dataType == typeof(double) || dataType == typeof(decimal))
				value = 0;
			else
				value = string.Empty;

			if (asFields)
				Fields.Add(name, value);
			else
				Variables.Add(name, value);
		}

		/// <summary>
		/// Wraps DataSource and DataMember in an LlDataSource and moves its cursor to the first
		/// record; an empty source raises LL_NoData_Exception unless isDesignMode is true.
		/// </summary>
		internal void InitDataBinding(bool isDesignMode)
		{
			m_MasterSource = new LlDataSource(DataSource, DataMember);
			m_MasterSourceEnumerator = (LlDataSourceEnumerator) m_MasterSource.GetEnumerator();

			if (!m_MasterSourceEnumerator.MoveNext() && !isDesignMode)
				throw new LL_NoData_Exception("Database contains no data or is not accessible.");
		}

		/// <summary>
		/// Raises a new-page event, then defines the current cursor record as variables for labels
		/// and cards, or for lists in AsVariables mode. For labels and cards outside design mode it
		/// then moves the cursor. Example with 3 rows: the calls define rows 1, 2 and 3, and the
		/// third call's failed move sets IsLastRecord.
		/// </summary>
		internal void OnAutoDefineVariables(DefineElementsEventArgs e)
		{
			OnAutoDefineNewPage(new AutoDefineNewPageEventArgs(e.IsDesignMode));

			// Both checks compare only the low four bits of AutoProjectType.
			if (this.VerifyProjectType(AutoProjectType, LlProject.Card) || this.VerifyProjectType(AutoProjectType, LlProject.Label))
			{
				DefineMasterRow(e.IsDesignMode, false, e.ProgressPercent);

				// single record mode: move to next row of table for next "page".
				if (!e.IsDesignMode)
					e.IsLastRecord = !this.m_MasterSourceEnumerator.MoveNext();
			}
			else 					
			{
				if (AutoMasterMode == LlAutoMasterMode.AsVariables)
					DefineMasterRow(e.IsDesignMode, false, e.ProgressPercent);
			}
		}

		/// <summary>
		/// Raises a new-line event and defines one table row. For a DataSet it follows
		/// AutoMasterMode: None defines the master row as fields, AsFields adds its detail rows,
		/// AsVariables defines only details and handles moving to the next master itself. Any other
		/// source defines the master row as fields. Outside design mode the cursor then moves and
		/// sets IsLastRecord, except in the AsVariables DataSet case.
		/// </summary>
		internal void OnAutoDefineFields(DefineElementsEventArgs e)
		{
			OnAutoDefineNewLine(new AutoDefineNewLineEventArgs(e.IsDesignMode));

			// if the data source is a DataSet (indicating database scenario): always consider master data.
			if (m_DataSource is System.Data.DataSet)
			{
				switch (AutoMasterMode)
				{
					case LlAutoMasterMode.None:
						DefineMasterRow(e.IsDesignMode, true, e.ProgressPercent);
						break;

					case LlAutoMasterMode.AsFields:
						DefineMasterRow(e.IsDesignMode, true, e.ProgressPercent);
						DefineDetailRows(e.IsDesignMode, true, e.ProgressPercent);
						break;

					// In AsVariables mode, after the details are defined, the cursor moves to the
					// next master row. If one exists, the current row is printed and the table
					// ended, the project state is reset, the new master's variables are defined, a
					// page is printed, and the new master's first fields come from a recursive
					// call.
					case LlAutoMasterMode.AsVariables:
						DefineDetailRows(e.IsDesignMode, true, e.ProgressPercent);

						if (!e.IsDesignMode)
						{
							bool next = m_MasterSourceEnumerator.MoveNext();

							if (next)
							{
								// The row for the old master is sent, with a new page each time it
								// overflows.
								while (Core.LlPrintFields() == LL.LL_WRN_REPEAT_DATA)
								{
									OnAutoDefineNewPage(new AutoDefineNewPageEventArgs(e.IsDesignMode));

									Core.LlPrint();
								}

								// The table is ended, again with a new page for each pending
								// overflow.
								while (Core.LlPrintFieldsEnd() == LL.LL_WRN_REPEAT_DATA)
								{
									OnAutoDefineNewPage(new AutoDefineNewPageEventArgs(e.IsDesignMode));
								}

								Core.LlPrintResetProjectState();

								OnAutoDefineNewPage(new AutoDefineNewPageEventArgs(e.IsDesignMode));

								// define master variables for subreport again.
								OnAutoDefineVariables(new DefineElementsEventArgs(e.UserData, e.IsDesignMode, e.ProgressPercent, e.IsDesignMode, false));
								
								// manually print a page.
								while (!Core.LlPrint())
								{
									OnAutoDefineNewPage(new AutoDefineNewPageEventArgs(e.IsDesignMode));
								}

								// IsLastRecord is taken from the recursive call, which has already
								// moved the cursor for the new master.
								DefineElementsEventArgs deea = new DefineElementsEventArgs(e.UserData, e.IsDesignMode, e.ProgressPercent, e.IsDesignMode, false);
								OnAutoDefineFields(deea);
								e.IsLastRecord = deea.IsLastRecord;
							}
							else
								e.IsLastRecord = !next;
						}
						break;
				}
			}
			else
				DefineMasterRow(e.IsDesignMode, true, e.ProgressPercent);

			if (!e.IsDesignMode)
			{
				// Every other mode moves the cursor here, so each call of this method consumes
				// exactly one record.
				if (AutoMasterMode != LlAutoMasterMode.AsVariables || !(m_DataSource is System.Data.DataSet))
					e.IsLastRecord = !m_MasterSourceEnumerator.MoveNext();
			}
		}

		/// <summary>
		/// Defines the cursor's current record. With AdvancedDataBinding, a DataRow from the cursor
		/// becomes fields prefixed with the table name (only for list projects asked for fields),
		/// or variables otherwise. Without a DataRow, the LlDataRecord and each of its parent
		/// records are defined through DefineRecord.
		/// </summary>
		private void DefineMasterRow(bool isDesignMode, bool asFields, int progressPercent)
		{
			// (designMode) DataTable is always DataView to display data.
			System.Data.DataRow dr = this.AdvancedDataBinding ? m_MasterSourceEnumerator.GetCurrentRow(isDesignMode) : null;

			if (dr != null) // step 1: DataTable(s), DataView or DataViewManager
			{
				// The comparison is exact, so a stored type that carries NoNameInTitle does not
				// count as List here.
				if (asFields && AutoProjectType == LlProject.List)
					Fields.AddFromDataRow(dr, dr.Table.TableName, AutoDefineField);
				else
					Variables.AddFromDataRow(dr, dr.Table.TableName, AutoDefineVariable);
			}
			else // step 2: data records
			{
				LlDataRecord recordMaster = (LlDataRecord) m_MasterSourceEnumerator.Current;
				DefineRecord(isDesignMode, asFields, recordMaster, progressPercent);

				// Parent records share the master's field or variable choice; a null result skips
				// them.
				LlDataSource recordsParent = recordMaster.GetParentRows();

				if (recordsParent != null)
				{
					foreach (LlDataRecord record in recordsParent)
					{
						DefineRecord(isDesignMode, asFields, record, progressPercent);
					}
				}
			}			
		}
		
		/// <summary>
		/// Defines detail records of one level and, recursively, their children. The first pass
		/// defines every record at this level and notes whether any record has children. The second
		/// pass descends into children, defines each record again, and outside design mode sends a
		/// row to the core only when this level has no children and more records follow.
		/// </summary>
		private void RecursivelyDefineDetailRows(bool isDesignMode, bool asFields, int progressPercent, LlDataSource DetailSource)
		{
			// Stays true only when no record at this level has child rows; only such leaf levels
			// send rows from inside this method.
			bool singleDetail = true;

			if (DetailSource != null)
			{
				// A fresh enumerator is taken for each pass, since the first pass leaves its
				// enumerator at the end.
				LlDataSourceEnumerator DetailSourceEnumerator = (LlDataSourceEnumerator) DetailSource.GetEnumerator();
				bool next = DetailSourceEnumerator.MoveNext();

				// define all detail fields of all records at current level
				
				while (next)
				{
					DefineRecord(isDesignMode, true, (LlDataRecord) DetailSourceEnumerator.Current, progressPercent);

					LlDataRecord recordDetail = (LlDataRecord) DetailSourceEnumerator.Current;
							
					LlDataSource recordDetailChild = recordDetail.GetChildRows();

					if (recordDetailChild != null && recordDetailChild.GetEnumerator().MoveNext())
						singleDetail = false;

					next = DetailSourceEnumerator.MoveNext();
				}

				DetailSourceEnumerator = (LlDataSourceEnumerator) DetailSource.GetEnumerator();
				next = DetailSourceEnumerator.MoveNext();

				// define detail fields of detail records at underlying levels
				while (next)
				{
					LlDataRecord recordDetail = (LlDataRecord) DetailSourceEnumerator.Current;

					// continue with child data
					LlDataSource recordDetailChild = recordDetail.GetChildRows();

					if (recordDetailChild != null)
					{	
						// Children are handled before the parent record is defined again, so the
						// parent's names hold this record's values when the loop moves on.
						RecursivelyDefineDetailRows(isDesignMode, asFields, progressPercent, recordDetailChild);											
					}

					// define detail fields to avoid undefined fields in this table
					DefineRecord(isDesignMode, true, (LlDataRecord) DetailSourceEnumerator.Current, progressPercent);

					next = DetailSourceEnumerator.MoveNext();

					if (!isDesignMode)
					{
						// handle table definitions which exceed one page

						if (next)
						{
							// The row for the current record is sent with overflow handling; the
							// last record of a level is not sent here, which leaves it to the
							// caller's LlPrintFields.
							if (singleDetail)
							{
								while (Core.LlPrintFields() == LL.LL_WRN_REPEAT_DATA)
								{
									OnAutoDefineNewPage(new AutoDefineNewPageEventArgs(isDesignMode));

									Core.LlPrint();
								}
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Starts the detail walk at the child records of the cursor's current master; a null child
		/// source defines nothing.
		/// </summary>
		private void DefineDetailRows(bool isDesignMode, bool asFields, int progressPercent)
		{
			LlDataRecord recordMaster = (LlDataRecord) m_MasterSourceEnumerator.Current;
			LlDataSource recordMasterChild = recordMaster.GetChildRows();

			RecursivelyDefineDetailRows(isDesignMode, asFields, progressPercent, recordMasterChild);			
		}

		/// <summary>
		/// Adds each item of a record under the record's prefix, as a field or a variable. When the
		/// matching event has handlers, they can rename, suppress or retype the item, and a typed
		/// item is added as its value's string. For fields, "LL.TableName" is also set to the
		/// prefix without dots; for example prefix "Orders." gives "Orders".
		/// </summary>
		private void DefineRecord(bool isDesignMode, bool asFields, LlDataRecord record, int progressPercent)
		{
			foreach (LlDataItem item in record)
			{
				if (asFields)
				{
					// Without a handler the item goes in under its own name and value, unchanged.
					if (AutoDefineField != null)
					{
						AutoDefineElementEventArgs args = new AutoDefineElementEventArgs(isDesignMode, item.Name, item.Value, 0);

						OnAutoDefineField(args);

						if (!args.Suppress)
						{
							// A known FieldType makes the value go in as text with that type;
							// otherwise the raw value goes in.
							if (args.FieldType != LlFieldType.Unknown)
								this.Fields.Add(record.Prefix+args.Name, args.Value.ToString(), args.FieldType);
							else
								this.Fields.Add(record.Prefix+args.Name, args.Value);
						
							progressPercent = args.ProgressPercent;
						}
					}
					else
					{
						this.Fields.Add(record.Prefix+item.Name, item.Value);
					}

					// Set after every item, so it always holds the current record's table name.
					string tableName = record.Prefix.Replace(".", string.Empty);
					Fields.Add("LL.TableName", tableName);
				}
				else
				{
					if (AutoDefineVariable != null)
					{
						AutoDefineElementEventArgs args = new AutoDefineElementEventArgs(isDesignMode, item.Name, item.Value, 0);
						OnAutoDefineVariable(args);

						if (!args.Suppress)
						{
							if (args.FieldType != LlFieldType.Unknown)
								this.Variables.Add(record.Prefix+args.Name, args.Value.ToString(), args.FieldType);
							else
								this.Variables.Add(record.Prefix+args.Name, args.Value);

							progressPercent = args.ProgressPercent;
						}
					}
					else
					{
						this.Variables.Add(record.Prefix+item.Name, item.Value);
					}
				}
			}
		}

		#endregion

		#region *** override methods and constructors ***

		/// <summary>
		/// All constructors call Init; the language overloads open the job by language, and the
		/// culture overloads open it by the culture's LCID.
		/// </summary>
		public ListLabel() : base ()
		{
			this.Init(m_Language, null, true, null);
		}

		public ListLabel(LlLanguage language) : base ()
		{
			this.Init(language, null, true, null);
		}

		public ListLabel(LlLanguage language, bool enableCallbacks) : base ()
		{
			this.Init(language, null, enableCallbacks, null);
		}

		public ListLabel(LlLanguage language, bool enableCallbacks, string debugLogFilePath) : base ()
		{
			this.Init(language, null, enableCallbacks, debugLogFilePath);
		}

		public ListLabel(System.Globalization.CultureInfo culture)
		{
			this.Init(LlLanguage.Default, culture, true, null);
		}

		public ListLabel(System.Globalization.CultureInfo culture, bool enableCallbacks) : base ()
		{
			this.Init(LlLanguage.Default, culture, enableCallbacks, null);
		}

		public ListLabel(System.Globalization.CultureInfo culture, bool enableCallbacks, string debugLogFilePath) : base ()
		{
			this.Init(LlLanguage.Default, culture, enableCallbacks, debugLogFilePath);
		}

		/// <summary>
		/// Sets up the component in a fixed order. It records the creating thread, creates the
		/// worker, main core and dictionary, then reads debug and language settings from the
		/// application configuration. It opens the job, applies dialog style and callback, creates
		/// the collections, and writes every default option through its setter. The job must be
		/// open before the option setters run, because they all talk to the core.
		/// </summary>
		protected void Init(LlLanguage language, System.Globalization.CultureInfo culture, bool enableCallbacks, string debugLogFilePath)
		{
			// Recorded first, so the Core property already compares against this thread when it is
			// used below.
			CreatingThreadId = GetCurrentThreadId();

			worker = new ListLabelPrintWorker(this);

			// The preview core is still null, so Core returns m_Core, which is null on a new
			// instance and is created here.
			if (null == Core)
				m_Core = new LlCore(this);

			Dictionary = new ListLabelDictionary(this);

			// set the debug mode based on settings in configuration file
			Debug = LlDebug.Disabled;

			// The configuration key "ListLabel DebugLogFilePath" sets the core's log path when it
			// is present.
			string sDebugLogFilePath = System.Configuration.ConfigurationSettings.AppSettings["ListLabel DebugLogFilePath"];

			if (sDebugLogFilePath != null)
				Core.LlSetOptionString(LlOptionString.LogFilePath, sDebugLogFilePath);

			string sDebugEnabled = System.Configuration.ConfigurationSettings.AppSettings["ListLabel EnableDebug"];
			
			// Only the exact value "1" for "ListLabel EnableDebug" turns on debugging, with
			// logging to file when a log path was configured.
			if (sDebugEnabled != null && sDebugEnabled == "1")
			{
				if (sDebugLogFilePath != null)
					Debug = LlDebug.Enabled | LlDebug.LogToFile;
				else
					Debug = LlDebug.Enabled;
			}

			// set the language based on settings in configuration file
			if (language == LlLanguage.Default)
			{
				// Only when the caller asked for Default, the "ListLabel Language" key may name an
				// LlLanguage value, matched without regard to case.
				string sLanguage = System.Configuration.ConfigurationSettings.AppSettings["ListLabel Language"];

				if (sLanguage != null)
				{
					try
					{
						language = (LlLanguage) Enum.Parse(typeof(LlLanguage), sLanguage, true);
					} 
					catch
					{
						// An unparsable name falls back to Default instead of failing
						// construction.
						language = LlLanguage.Default;
					}
				}
			}

			// overwrite performed on explicit request only
			if (debugLogFilePath != null)
			{
				// An explicit log path passed to the constructor overrides the configured one and
				// always turns on debugging with logging to file.
				Core.LlSetOptionString(LlOptionString.LogFilePath, debugLogFilePath);
				Debug = LlDebug.Enabled | LlDebug.LogToFile;
			}

			// With a culture the job is opened by LCID and m_Language stays at its previous value;
			// otherwise the language is stored and used.
			if (culture != null)
				Core.LlJobOpenLCID(culture.LCID);
			else
			{
				m_Language = language;
				Core.LlJobOpen((int) language);
			}

			UpdateDlgboxMode();

			// The callback is registered here, after the job is open, so that it is attached to
			// that job.
			m_EnableCallbacks = enableCallbacks;

			if (m_EnableCallbacks)
			{
				m_cb = new LlCallbackHandler(GeneralLlCallback);
				Core.LlSetNotificationCallback(m_cb);
				Core.LlSetOption(LlOption.CallbackMask, 0x7FFFFFFF);
			}

			// init "helper"-collection
			m_Fields = new FieldCollection(this);
			// The collections get this component as owner and are created only after the job is
			// open.
			m_Variables = new VariableCollection(this);
			m_ChartFields = new ChartFieldCollection(this);

			// The designer collections are created only when still null.
			if (null == m_DesignerFunctions)
				m_DesignerFunctions = new DesignerFunctionCollection();

			if (null == m_DesignerObjects)
				m_DesignerObjects = new DesignerObjectCollection();

			if (null == m_DesignerActions)
				m_DesignerActions = new DesignerActionCollection();

			// default properties
			LicensingInfo = String.Empty;
			// Each default is written through its setter so the core and any cached field agree;
			// the values match the DefaultValue attributes, except EnableCallbacks, which takes
			// the constructor argument.
			ProjectPassword = String.Empty;
			HelpAvailable = true;
			AutoMultipage = true;
			SpaceOptimization = true;
			VarsCaseSensitive = false;
			XlatVarNames = true;
			CreateInfo = true;
			AddVarsToFields = false;
			ConvertCRLF = false;
			DelayTableHeader = true;
			EMFResolution = 0;
			MultipleTableLines = true;
			NewExpressions = LlNewExpressions.Formula;
			NoNoTableCheck = true;
			NoParameterCheck = false;
			OfnDialogExplorer = true;
			SortVariables = true;
			StorageSystem = LlStorageSystem.SingleFile;
			SupportPageBreak = true;
			TableColoring = LlTableColoring.ListLabel;
			UseBarcodeSizes = false;
			UseHostprinter = false;
			InterCharSpacing = false;
			IncludeFontDescent = true;
			UseChartFields = false;
			EnableCallbacks = enableCallbacks;
			Dialog3DText = LlDialog3DText.Texts_2D;
			CompressStorage = false;
			PreviewZoom = 100;
			TabStops = LlTabStop.Delete;
			DialogButtons = LlDialogBitmapButton.Without_Bitmaps;
			DialogFrame = LlDialogFrame.Standard;
			DialogMode = LlDialogMode.Office2003;
			NoPrintJobSupervision = false;
			// PreviewControl is still null here, so turning on incremental preview attaches
			// nothing.
			IncrementalPreview = true;

			// Reads back the core's value, so the next Language change reopens the job with the
			// version the core actually uses.
			m_MaxRTFVersion = MaxRTFVersion;
		}

		/// <summary>
		/// The finalizer calls Dispose with false, which runs the same cleanup as an explicit
		/// Dispose.
		/// </summary>
		~ListLabel()
		{
			Dispose(false);
		}

		/// <summary>
		/// Disposes the three collections, then detaches the callback and disposes the core if a
		/// job is open (handle not -1), and finally lets Component clean up.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if(m_Fields != null)
				m_Fields.Dispose();

			if(m_Variables != null)
				m_Variables.Dispose();

			if(m_ChartFields != null)
				m_ChartFields.Dispose();

			// Core is read through the property, so a live preview core on another thread's call
			// would be chosen instead of m_Core.
			if ((this.Core != null) && (this.Core.Handle != -1))
			{
				if (m_EnableCallbacks)
					Core.LlSetNotificationCallback(null);

				Core.Dispose();
			}

			base.Dispose (disposing);
			GC.SuppressFinalize(this);
		}
		
		/// <summary>
		/// Returns the same delegate instance that was registered with the core, or null when
		/// callbacks were never enabled.
		/// </summary>
		internal LlCallbackHandler GetCallback()
		{
			return m_cb;
		}

		/// <summary>
		/// Converts a date to days since 30.12.1899 plus the time of day as a fraction. Example:
		/// 01.01.1900 12:00 gives 2 whole days plus 43200/86400 = 0.5, so 2.5.
		/// </summary>
		protected double DateToJulian (System.DateTime myDate)
		{
			System.DateTime startDate = new DateTime(1899, 12, 30, 0, 0, 0); // day zero is 30.12.1899
			System.DateTime endDateDay = new DateTime(myDate.Year, myDate.Month, myDate.Day, 0,0,0);

			System.TimeSpan day = endDateDay - startDate;
			System.TimeSpan rest = myDate - endDateDay;

			return day.TotalDays + rest.TotalSeconds / 86400;
		}

		/// <summary>
		/// Reads the number as eight digits: day, month, then year. Example: 1122020 is formatted
		/// as "01122020", which gives 1 December 2020; the fraction is not used.
		/// </summary>
		protected System.DateTime JulianToDate (double myDate)
		{
			string dateDigits = myDate.ToString("00000000");
			return new System.DateTime(Int32.Parse(dateDigits.Substring(4,4)), Int32.Parse(dateDigits.Substring(2,2)), Int32.Parse(dateDigits.Substring(0,2)));
		}		

		/// <summary>
		/// Builds the core's dialog mode from the four dialog properties. Office2003 and Office2K
		/// set their own UI styles and keep the fixed base mode; any other DialogMode uses the
		/// standard style and its own value as base. Frame, 3D text and button bits are then ORed
		/// in.
		/// </summary>
		protected void UpdateDlgboxMode()
		{
			int uiStyle;
			int dlgboxMode = 0x0a;

			switch (this.DialogMode)
			{
				case LlDialogMode.Office2003:
					uiStyle = LlConst.LL_OPTION_UISTYLE_OFFICE2003;
				break;

				case LlDialogMode.Office2K:
					uiStyle = LlConst.LL_OPTION_UISTYLE_OFFICEXP;
				break;

				default:
					uiStyle = LlConst.LL_OPTION_UISTYLE_STANDARD;
					dlgboxMode = (int) DialogMode;
				break;
			}

			dlgboxMode |= (int) DialogFrame | (int) Dialog3DText | (int) DialogButtons;

			// The combined mode is sent first, then the UI style option.
			Core.LlSetDlgboxMode(dlgboxMode);
			Core.LlSetOption(LlOption.UIStyle, uiStyle);
		}

		/// <summary>
		/// Example: 0x00030002 gives 3 here and 2 from GetLOWORD.
		/// </summary>
		private int GetHIWORD(int Value)
		{
			return (Value >> 16) & 0xFFFF;
		}

		private int GetLOWORD(int Value)
		{
			return Value & 0xFFFF;
		}

		/// <summary>
		/// HttpContext.Current is non-null only on a thread serving an ASP.NET request, so only
		/// that case counts as a web application.
		/// </summary>
		protected bool IsRunningInWebApp()
		{
			if (null != System.Web.HttpContext.Current)
				return true;

			return false;
		}


		/// <summary>
		/// Compares only the low four bits, so any flags above them are ignored when checking the
		/// project type.
		/// </summary>
		private bool VerifyProjectType(LlProject projectFlag, LlProject projectFlagToCheck)
		{
			return ((projectFlag & (LlProject) 0x0F) == projectFlagToCheck);
		}

		/// <summary>
		/// Each On... method raises its event only when it has subscribers, and is virtual so a
		/// derived component can intercept it; GeneralLlCallback and the print loops call these.
		/// </summary>
		protected virtual void OnDefineVariables(DefineElementsEventArgs e)
		{
			if (DefineVariables != null)
				DefineVariables(this, e);
		}

		protected virtual void OnDefineFields(DefineElementsEventArgs e)
		{
			if (DefineFields != null)
				DefineFields(this, e);
		}

		protected virtual void OnDefinePrintOptions(EventArgs e)
		{
			if (DefinePrintOptions != null)
				DefinePrintOptions(this, e);
		}

		protected virtual void OnFailsFilter(EventArgs e)
		{
			if (FailsFilter != null)
				FailsFilter(this, e);
		}

		protected virtual void OnDrawUserObject(DrawUserObjectEventArgs e)
		{
			if (DrawUserObject != null)
				DrawUserObject(this, e);
		}

		protected virtual void OnEditUserObject(EditUserObjectEventArgs e)
		{
			if (EditUserObject != null)
				EditUserObject(this, e);
		}

		protected virtual void OnShowHelp(ShowHelpEventArgs e)
		{
			if (ShowHelp != null)
				ShowHelp(this, e);
		}

		protected virtual void OnEnableMenu(EnableMenuEventArgs e)
		{
			if (EnableMenu != null)
				EnableMenu(this, e);
		}

		protected virtual void OnModifyMenu(ModifyMenuEventArgs e)
		{
			if (ModifyMenu != null)
				ModifyMenu(this, e);
		}

		protected virtual void OnSelectMenu(SelectMenuEventArgs e)
		{
			if (SelectMenu != null)
				SelectMenu(this, e);
		}

		protected virtual void OnViewerButtonState(ViewerButtonStateEventArgs e)
		{
			if (ViewerButtonState != null)
				ViewerButtonState(this, e);
		}

		protected virtual void OnViewerButtonClicked(ViewerButtonClickedEventArgs e)
		{
			if (ViewerButtonClicked != null)
				ViewerButtonClicked(this, e);
		}

		protected virtual void OnVariableHelpText(VariableHelpTextEventArgs e)
		{
			if (VariableHelpText != null)
				VariableHelpText(this, e);
		}

		protected virtual void OnExpressionError(ExpressionErrorEventArgs e)
		{
			if (ExpressionError != null)
				ExpressionError(this, e);
		}

		protected virtual void OnEvaluate(EvaluateEventArgs e)
		{
			if (Evaluate != null)
				Evaluate(this, e);
		}

		protected virtual void OnChangeDCPropertiesCreate(ChangeDCPropertiesCreateEventArgs e)
		{
			if (ChangeDCPropertiesCreate != null)
				ChangeDCPropertiesCreate(this, e);
		}

		protected virtual void OnChangeDCPropertiesPage(ChangeDCPropertiesPageEventArgs e)
		{
			if (ChangeDCPropertiesPage != null)
				ChangeDCPropertiesPage(this, e);
		}

		protected virtual void OnChangeDCPropertiesDoc(ChangeDCPropertiesDocEventArgs e)
		{
			if (ChangeDCPropertiesDoc != null)
				ChangeDCPropertiesDoc(this, e);
		}

		protected virtual void OnInfoMeter(InfoMeterEventArgs e)
		{
			if (InfoMeter != null)
				InfoMeter(this, e);
		}

		protected virtual void OnPrintJobInfo(PrintJobInfoEventArgs e)
		{
			if (PrintJobInfo != null)
				PrintJobInfo(this, e);
		}

		protected virtual void OnDrawTableLine(DrawTableLineEventArgs e)
		{
			if (DrawTableLine != null)
				DrawTableLine(this, e);
		}
		
		protected virtual void OnDrawTableField(DrawTableFieldEventArgs e)
		{
			if (DrawTableField != null)
				DrawTableField(this, e);
		}

		protected virtual void OnDrawProject(DrawProjectEventArgs e)
		{
			if (DrawProject != null)
				DrawProject(this, e);
		}

		protected virtual void OnDrawPage(DrawPageEventArgs e)
		{
			if (DrawPage != null)
				DrawPage(this, e);
		}

		protected virtual void OnDrawObject(DrawObjectEventArgs e)
		{
			if (DrawObject != null)
				DrawObject(this, e);
		}

		protected virtual void OnHostPrinter(HostPrinterEventArgs e)
		{
			if (HostPrinter != null)
				HostPrinter(this, e);
		}

		protected virtual void OnAutoDefineVariable(AutoDefineElementEventArgs e)
		{
			if (AutoDefineVariable != null)
				AutoDefineVariable(this, e);
		}

		protected virtual void OnAutoDefineField(AutoDefineElementEventArgs e)
		{
			if (AutoDefineField != null)
				AutoDefineField(this, e);
		}

		protected virtual void OnAutoDefineTable(AutoDefineDataItemEventArgs e)
		{
			if (AutoDefineTable != null)
				AutoDefineTable(this, e);
		}
		
		protected virtual void OnAutoDefineTableRelation(AutoDefineDataItemEventArgs e)
		{
			if (AutoDefineTableRelation != null)
				AutoDefineTableRelation(this, e);
		}

		protected virtual void OnAutoDefineTableSortOrder(AutoDefineDataItemEventArgs e)
		{
			if (AutoDefineTableSortOrder != null)
				AutoDefineTableSortOrder(this, e);
		}

		protected virtual void OnAutoDefineNewLine(AutoDefineNewLineEventArgs e)
		{
			if (AutoDefineNewLine != null)
				AutoDefineNewLine(this, e);
		}

		protected virtual void OnAutoDefineNewPage(AutoDefineNewPageEventArgs e)
		{
			if (AutoDefineNewPage != null)
				AutoDefineNewPage(this, e);
		}

		protected virtual void OnSaveFilename(SaveFilenameEventArgs e)
		{
			if (SaveFilename != null)
				SaveFilename(this, e);
		}

		/// <summary>
		/// While the Designer preview core exists, progress events are not raised.
		/// </summary>
		protected virtual void OnNotifyProgress(NotifyProgressEventArgs e)
		{
			if (NotifyProgress != null && coreForDesignerPrint == null)
				NotifyProgress(this, e);
		}

		protected virtual void OnProjectLoaded(EventArgs e)
		{
			if (ProjectLoaded != null)
				ProjectLoaded(this, e);
		}

		protected virtual void OnDesignerPrintJob(DesignerPrintJobEventArgs e)
		{
			if (DesignerPrintJob != null)
				DesignerPrintJob(this, e);
		}

		/// <summary>
		/// Handles every notification from the core: lParam points to a structure or string, or is
		/// a packed integer, depending on nMsg. Cases with no subscriber do nothing and return 0.
		/// Cases that change data copy the structure back through lParam. Some cases return a value
		/// of their own, and all others return 0 at the end.
		/// </summary>
		private int GeneralLlCallback(short nMsg, IntPtr lParam, int lUserParam)
		{
			switch(nMsg)
			{
				case LL.LL_NTFY_DRAWUSEROBJEVENT:
				{
					// Skipped only when there is neither an event handler nor a registered user
					// object.
					if ((null == this.DrawUserObject) && (UserObjects.Count <= 0))
						break;

					LlDrawUserObj llduo = (LlDrawUserObj) Marshal.PtrToStructure(lParam, typeof(LlDrawUserObj));

					DrawUserObjectEventArgs eargs = new DrawUserObjectEventArgs(llduo);

					// A handler registered for the lower-cased object name takes priority over the
					// DrawUserObject event.
					if (UserObjects.Contains(eargs.Name.ToLower()))
					{
						DrawUserObjectHandler dh = (DrawUserObjectHandler) UserObjects[eargs.Name.ToLower()];
						dh(this, eargs);
					}
					else
						OnDrawUserObject(eargs);

					// Drawing is flushed, the callback data is copied back into the native
					// structure, and the event arguments are disposed.
					eargs.Graphics.Flush();
					Marshal.StructureToPtr(eargs.CallbackData, lParam, false);
					eargs.Dispose();
					break;
				}
				case LL.LL_NTFY_DEFINEUSEROBJEVENT:
				{
					// Skipped only when there is neither an event handler nor a registered dialog;
					// a registered dialog takes priority over the event.
					if ((null == this.EditUserObject) && (UserObjectsDialogs.Count <= 0))
						break;

					LlEditUserObj lleuo = (LlEditUserObj) Marshal.PtrToStructure(lParam, typeof(LlEditUserObj)); 

					EditUserObjectEventArgs eargs = new EditUserObjectEventArgs(lleuo);

					if (UserObjectsDialogs.Contains(eargs.Name.ToLower()))
					{
						EditUserObjectHandler eh = (EditUserObjectHandler) UserObjectsDialogs[eargs.Name.ToLower()];
						eh(this, eargs);
					}
					else
						OnEditUserObject(eargs);

					// The edited parameters are copied back so the core sees the dialog's result.
					Marshal.StructureToPtr(eargs.CallbackData, lParam, false);
				
					break;
				}
				case LL.LL_NTFY_DRAWTABLELINE:
				{
					// The structure is copied into the event arguments, which are disposed after
					// the handler returns; nothing is copied back.
					if (DrawTableLine != null)
					{
						DrawTableLineEventArgs e = new DrawTableLineEventArgs((LlTableLine) Marshal.PtrToStructure(lParam, typeof(LlTableLine)));
						OnDrawTableLine(e);
						e.Dispose();
					}
					break;
				}
				
				case LL.LL_NTFY_DRAWTABLEFIELD:
				{
					if (DrawTableField != null)
					{
						DrawTableFieldEventArgs e = new DrawTableFieldEventArgs((LlTableField) Marshal.PtrToStructure(lParam, typeof(LlTableField)));
						OnDrawTableField(e);
						e.Dispose();
					}
					break;
				}
				
				case LL.LL_NTFY_EVALUATEXTERNAL:
				{
					// The handler's result is copied back into the native structure for the core
					// to read.
					if (Evaluate != null)
					{
						EvaluateEventArgs e = new EvaluateEventArgs((LlExtFct) Marshal.PtrToStructure(lParam, typeof(LlExtFct)));
						OnEvaluate(e);
						Marshal.StructureToPtr(e.CallbackData, lParam, false);
					}
					break;
				}
				
				case LL.LL_NTFY_DRAWOBJEVENT:
				{
					if (DrawObject != null)
					{
						DrawObjectEventArgs e = new DrawObjectEventArgs((LlObject) Marshal.PtrToStructure(lParam, typeof(LlObject)));
						OnDrawObject(e);
						// Returns 1 when the handler asked to hide the object, and 0 otherwise,
						// after copying the data back.
						int iReturn = e.HideObject ? 1 : 0;
						Marshal.StructureToPtr(e.CallbackData, lParam, false);
						e.Dispose();
						return iReturn;
					}
					break;
				}
				
				case LL.LL_NTFY_DRAWPAGEEVENT:
				{
					if (DrawPage != null)
					{
						DrawPageEventArgs e = new DrawPageEventArgs((LlPage) Marshal.PtrToStructure(lParam, typeof(LlPage)));
						OnDrawPage(e);
						e.Dispose();
					}
					break;
				}
				case LL.LL_NTFY_DRAWPROJECTEVENT:
				{
					if (DrawProject != null)
					{
						DrawProjectEventArgs e = new DrawProjectEventArgs((LlProjectStruct) Marshal.PtrToStructure(lParam, typeof(LlProjectStruct)));
						OnDrawProject(e);
						e.Dispose();
					}
					break;
				}
				
				case LL.LL_NTFY_SHOWHELP:
				{
					if (ShowHelp != null)
					{
						// The help type is in the high word and the flags in the low word of
						// lParam.
						LlHelpType helpType = (LlHelpType) this.GetHIWORD((int) lParam);
						int flags = this.GetLOWORD((int) lParam);

						ShowHelpEventArgs e = new ShowHelpEventArgs(helpType, flags, new DesignerWindow());

						OnShowHelp(e);

						// Returns 1 when the handler marks the help request as processed, and 0
						// otherwise.
						if (!e.IsProcessed)
							return 0;
						
						return 1;
					}
					break;
				}

				case LL.LL_NTFY_ENABLEMENUEVENT:
				{
					if (EnableMenu != null)
						OnEnableMenu(new EnableMenuEventArgs(lParam, new DesignerWindow()));
					break;
				}

				case LL.LL_NTFY_MODIFYMENUEVENT:
				{
					if (ModifyMenu != null)
					{
						OnModifyMenu(new ModifyMenuEventArgs(lParam, new DesignerWindow()));
					}
					break;
				}

				case LL.LL_NTFY_SELECTMENUEVENT:
				{
					// A designer action whose MenuId matches the selected item runs first and
					// consumes the selection, so SelectMenu is not raised for it.
					foreach (DesignerAction action in DesignerActions)
					{
						if (action.MenuId == (int) lParam)
						{
							action.OnExecuteAction(new EventArgs());
							return 1;
						}
					}

					if (SelectMenu != null)
					{
						SelectMenuEventArgs e = new SelectMenuEventArgs((int) lParam, new DesignerWindow());
						OnSelectMenu(e);

						if (!e.IsProcessed)
							return 0;

						return 1;
					}
					break;
				}
				
				case LL.LL_NTFY_GETDESIGNERVIEWERBUTTONSTATE:
				{
					if (ViewerButtonState != null)
					{
						// lParam carries the button id in the high word and the current state in
						// the low word; the state the handler leaves in e.State is returned to the
						// core.
						ViewerButtonStateEventArgs e = new ViewerButtonStateEventArgs(this.GetHIWORD((int) lParam), (LlViewerButtonState) this.GetLOWORD((int) lParam), new ViewerWindow());
						OnViewerButtonState(e);

						return (int) e.State;
					}
					break;
				}

				case LL.LL_NTFY_DESIGNERVIEWERBUTTONPRESSED:
				{
					if (ViewerButtonClicked != null)
					{
						ViewerButtonClickedEventArgs e = new ViewerButtonClickedEventArgs((int) lParam, new ViewerWindow());
						OnViewerButtonClicked(e);

						if (!e.IsProcessed)
							return 0;

						return 1;
					}
					break;
				}
				
				case LL.LL_NTFY_EXPRESSIONERROR:
				{
					if (ExpressionError != null)
					{
						ExpressionErrorEventArgs e = new ExpressionErrorEventArgs(Marshal.PtrToStringUni(lParam));
						OnExpressionError(e);
					}
					break;
				}

				case LL.LL_NTFY_VARIABLEHELPTEXT:
				{
					if (VariableHelpText != null)
					{
						VariableHelpTextEventArgs e = new VariableHelpTextEventArgs(Marshal.PtrToStringUni(lParam));
						OnVariableHelpText(e);
						// The help text is copied into COM task memory and its address returned as
						// an int; this method does not free that memory.
						return (int) Marshal.StringToCoTaskMemUni(e.HelpText);
					}
					break;
				}

				case LL.LL_NTFY_FAILSFILTER:
				{
					if (FailsFilter != null)
						OnFailsFilter(new EventArgs());
					break;
				}

				case LL.LL_NTFY_INFOMETER:
				{
					if (InfoMeter != null)
						OnInfoMeter(new InfoMeterEventArgs((LlMeterInfo) Marshal.PtrToStructure(lParam, typeof(LlMeterInfo))));
					break;
				}
	
				case LL.LL_NTFY_HOSTPRINTER:
				{
					if (HostPrinter != null)
					{
						HostPrinterEventArgs e = new HostPrinterEventArgs((LlPrinter) Marshal.PtrToStructure(lParam, typeof(LlPrinter)));
						OnHostPrinter(e);
						Marshal.StructureToPtr(e.CallbackData, lParam, false);
						// The handler's ResultValue is returned after its data is copied back.
						return e.ResultValue;
					}
					break;
				}

				case LL.LL_NTFY_CHANGEDCPROPERTIESCREATE:
				{
					if (ChangeDCPropertiesCreate != null)
					{
						ChangeDCPropertiesCreateEventArgs e = new ChangeDCPropertiesCreateEventArgs((LlPrinter) Marshal.PtrToStructure(lParam, typeof(LlPrinter)));
						OnChangeDCPropertiesCreate(e);
						Marshal.StructureToPtr(e.CallbackData, lParam, false);
					}
					break;
				}

				case LL.LL_NTFY_CHANGEDCPROPERTIESDOC:
				{
					if (ChangeDCPropertiesDoc != null)
					{
						ChangeDCPropertiesDocEventArgs e = new ChangeDCPropertiesDocEventArgs((LlPrinter) Marshal.PtrToStructure(lParam, typeof(LlPrinter)));
						OnChangeDCPropertiesDoc(e);
						Marshal.StructureToPtr(e.CallbackData, lParam, false);
					}
					break;
				}

				case LL.LL_NTFY_CHANGEDCPROPERTIESPAGE:
				{
					if (ChangeDCPropertiesPage != null)
					{
						ChangeDCPropertiesPageEventArgs e = new ChangeDCPropertiesPageEventArgs((LlPrinter) Marshal.PtrToStructure(lParam, typeof(LlPrinter)));
						OnChangeDCPropertiesPage(e);
						Marshal.StructureToPtr(e.CallbackData, lParam, false);
					}
					break;
				}
				
				case LL.LL_NTFY_PRINTJOBINFO:
				{
					if (PrintJobInfo != null)
					{
						PrintJobInfoEventArgs e = new PrintJobInfoEventArgs((LlPrintJobInfo) Marshal.PtrToStructure(lParam, typeof(LlPrintJobInfo)));
						OnPrintJobInfo(e);
					}
					break;
				}

				case LL.LL_NTFY_SAVEFILENAME:
				{
					if (SaveFilename != null)
						OnSaveFilename(new SaveFilenameEventArgs(Marshal.PtrToStringUni(lParam)));
					break;
				}

				case LL.LL_NTFY_PROJECTLOADED:
				{
					if (ProjectLoaded != null)
						OnProjectLoaded(new EventArgs());
					break;
				}

				case LL.LL_NTFY_DESIGNERGETACTIONSTATE:
				{
					// The action id is in the high 16 bits; masking off the low word and shifting
					// as unsigned gives, for example, 5 from 0x00050001.
					int id = (int) ((uint) (((int) lParam) & ~65535) >> 16);

					foreach (DesignerAction action in this.DesignerActions)
					{
						if (id == action.MenuId)
						{
							GetActionStateEventArgs eargs = new GetActionStateEventArgs(LlActionState.Enabled);
							action.OnGetActionState(eargs);
							return (int) eargs.ActionState;
						}
					}

					// Items with no matching designer action are reported as enabled.
					return (int) LlActionState.Enabled;
				}

				case LL.LL_NTFY_DESIGNERPRINTJOB:
				{
					if (DesignerPrintJob != null)
					{
						DesignerPrintJobEventArgs eargs = new DesignerPrintJobEventArgs((LlDesignerPrintJobInfo) Marshal.PtrToStructure(lParam, typeof(LlDesignerPrintJobInfo)));
						OnDesignerPrintJob(eargs);

						// Returns the value that the handler, such as AutoDesignerPrintJobHandler
						// for state queries, put in ReturnValue.
						return eargs.ReturnValue;
					}
					break;
				}
			}
			return 0;
		}

		#endregion

		#endregion *** methods ***
	}
}
