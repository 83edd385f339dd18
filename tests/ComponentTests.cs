/*
 * Checks the ListLabel component against the engine. Each constructor must open a distinct job,
 * and Dispose must reset Core.Handle to -1. appSettings keys must set the language and debug mode
 * inside a separately configured AppDomain. Option properties must read back through LlGetOption
 * and keep their values across a language change. Every Add overload must store contents and field
 * type, and Clear must remove them. A final group checks how LLException.CheckReturn turns return
 * codes into values or exceptions.
 */
using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Text;
using System.Threading;
using evrilix.ListLabel14;
using Xunit;

// Runs an action where numbers are written with a decimal comma.
static class GermanCulture
{
	internal static void Run(Action action)
	{
		// The current culture is saved and restored in finally, so a failing action cannot leave
		// later tests on a thread that writes decimal commas.
		CultureInfo culture = Thread.CurrentThread.CurrentCulture;
		Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
		try
		{
			// Under de-DE, 2.5 formats as "2,5". If the component formatted numbers with the
			// current culture, the engine would receive that text and the "2.5" assertion would
			// fail.
			action();
		}
		finally
		{
			Thread.CurrentThread.CurrentCulture = culture;
		}
	}
}

// Constructors open an engine job, the application-config keys take effect, Dispose closes it.
public class ComponentStartTests
{
	[Fact]
	public void EachConstructorOpensItsOwnJobAndDisposeClosesIt()
	{
		string log = Path.Combine(Path.GetTempPath(), "ll14-debug.log");
		ListLabel[] all =
		{
			new ListLabel(), new ListLabel(LlLanguage.German), new ListLabel(LlLanguage.English, false),
			new ListLabel(LlLanguage.French, true, log), new ListLabel(new CultureInfo("de-DE")),
			new ListLabel(new CultureInfo("en-US"), false), new ListLabel(CultureInfo.InvariantCulture, true, log)
		};
		// Keying the table by handle means a repeated handle would overwrite an entry. Count equal
		// to seven therefore proves all seven jobs are distinct.
		Hashtable handles = new Hashtable();
		foreach (ListLabel ll in all)
		{
			Assert.True(ll.Core.Handle >= 1);
			handles[ll.Core.Handle] = ll;
		}
		Assert.Equal(all.Length, handles.Count);
		Assert.Equal(LlLanguage.German, all[1].Language);
		Assert.False(all[2].EnableCallbacks);
		Assert.True(all[3].EnableCallbacks);
		Assert.Equal(LlDebug.Enabled | LlDebug.LogToFile, all[3].Debug);
		Assert.Equal(log, all[3].DebugLogFilePath);

		foreach (ListLabel ll in all)
		{
			ll.Dispose();
			// After Dispose the handle reads -1. ListLabelPreviewControl.Detach checks for exactly
			// this value before calling the engine.
			Assert.Equal(-1, ll.Core.Handle);
		}

		// a core of its own, with no component
		LlCore core = new LlCore();
		// A bare LlCore needs LlJobOpen before it has a job, and it takes the language as an int.
		core.LlJobOpen((int)LlLanguage.English);
		Assert.True(core.Handle >= 1);
		core.Dispose();
		Assert.Equal(-1, core.Handle);
	}

	/// <summary>
	/// Deriving from MarshalByRefObject makes CreateInstanceAndUnwrap return a proxy. Probe
	/// therefore runs inside the other domain, where the written configuration file applies, and
	/// only its result string crosses back.
	/// </summary>
	public class ConfiguredProbe : MarshalByRefObject
	{
		public string Probe()
		{
			using (ListLabel ll = new ListLabel())
				return ll.Language + "|" + ll.Debug + "|" + ll.DebugLogFilePath;
		}
	}

	[Fact]
	public void ApplicationConfigKeysSetLanguageAndDebugMode()
	{
		string config = Path.Combine(Path.GetTempPath(), "ll14-app.config"), log = Path.Combine(Path.GetTempPath(), "ll14-configured.log");
		// The language value is written in lower case, yet the assertion requires the probe to
		// report Italian.
		File.WriteAllText(config, "<configuration><appSettings>"
			+ "<add key=\"ListLabel Language\" value=\"italian\" /><add key=\"ListLabel EnableDebug\" value=\"1\" />"
			+ "<add key=\"ListLabel DebugLogFilePath\" value=\"" + log + "\" /></appSettings></configuration>");
		AppDomainSetup setup = new AppDomainSetup();
		// The new domain gets the same base directory so it can load this test assembly and the
		// component.
		setup.ApplicationBase = AppDomain.CurrentDomain.BaseDirectory;
		setup.ConfigurationFile = config;
		AppDomain domain = AppDomain.CreateDomain("configured", null, setup);
		try
		{
			ConfiguredProbe probe = (ConfiguredProbe)domain.CreateInstanceAndUnwrap(typeof(ConfiguredProbe).Assembly.FullName, typeof(ConfiguredProbe).FullName);
			Assert.Equal("Italian|Enabled, LogToFile|" + log, probe.Probe());
		}
		finally
		{
			// The domain is unloaded in finally so a failed assertion does not leave it loaded.
			AppDomain.Unload(domain);
		}
	}
}

// Option properties go through the engine and survive a change of language (which reopens the job).
public class ComponentOptionTests
{
	[Fact]
	public void OptionsReadBackThroughTheEngineAndSurviveALanguageChange()
	{
		using (ListLabel ll = new ListLabel(LlLanguage.English))
		{
			ll.AutoMultipage = false;
			ll.Unit = LlUnits.Inch_1_1000;
			ll.TableColoring = LlTableColoring.Program;
			ll.PreviewZoom = 75;
			ll.PreviewRectangle = new Rectangle(10, 20, 300, 400);
			ll.LicensingInfo = "licence-text";
			ll.ProjectPassword = "secret";
			ll.DebugLogFilePath = Path.Combine(Path.GetTempPath(), "ll14.log");
			ll.DialogMode = LlDialogMode.Office2K;

			// Reading raw values through Core, not through the properties, shows that each setter
			// reached the engine and did not only store a field.
			Assert.Equal(0, ll.Core.LlGetOption(LlOption.AutoMultiPage));
			Assert.Equal((int)LlUnits.Inch_1_1000, ll.Core.LlGetOption(LlOption.Units));
			Assert.Equal("secret", ll.Core.LlGetOptionString(LlOptionString.ProjectPassword));
			Assert.Equal(1, ll.Core.LlGetOption(LlOption.UIStyle));
			Assert.Equal(0x0a | (int)ll.DialogFrame | (int)ll.Dialog3DText | (int)ll.DialogButtons, ll.Core.LlGetDlgboxMode());
			Assert.Equal(new Rectangle(10, 20, 300, 400), ll.PreviewRectangle);

			ll.Language = LlLanguage.German;

			// Changing the language reopens the job, so each of these reads must be answered by
			// the new job.
			Assert.Equal(LlLanguage.German, ll.Language);
			Assert.False(ll.AutoMultipage);
			Assert.Equal(LlUnits.Inch_1_1000, ll.Unit);
			Assert.Equal(LlTableColoring.Program, ll.TableColoring);
			Assert.Equal(75, ll.PreviewZoom);
			Assert.Equal("licence-text", ll.Core.LlGetOptionString(LlOptionString.LicensingInfo));
			Assert.Equal("secret", ll.Core.LlGetOptionString(LlOptionString.ProjectPassword));
			Assert.Equal(LlDialogMode.Office2K, ll.DialogMode);
			Assert.Equal(1, ll.Core.LlGetOption(LlOption.UIStyle));
		}
	}
}

// Every Add overload of the collections reaches the engine with the right contents and type; Clear clears.
public class ComponentElementTests
{
	public class Customer
	{
		public string Name { get { return "Ada"; } }
		public int Orders { get { return 3; } }
	}

	[Fact]
	public void VariablesReachTheEngineWithContentsAndType()
	{
		using (ListLabel ll = new ListLabel())
		{
			VariableCollection v = ll.Variables;
			GermanCulture.Run(delegate		// numbers reach the engine in C notation all the same
			{
				v.Add("S", "text");
				v.Add("I", 42);
				v.Add("D", 2.5);
				v.Add("B", true);
				v.Add("T", new DateTime(2000, 1, 1, 12, 0, 0));
				v.Add("Code", new LlBarcode("4006381333931", LlBarcodeType.EAN13, LlBarcodeTextMode.WithText));
				// Boxing the decimal selects the object overload, which still has to report
				// Numeric with "12.5".
				v.Add("M", (object)12.5m);
				// The explicit type overrides what the contents suggest: "1" is stored as Boolean.
				v.Add("Typed", "1", LlFieldType.Boolean);
				v.AddFromObject("Customer.", new Customer());
				Hashtable dictionary = new Hashtable();
				dictionary["City"] = "London";
				// A null dictionary value comes back from the engine as "(NULL)".
				dictionary["Fax"] = null;
				v.AddFromDictionary("Addr.", dictionary);
				DataTable table = new DataTable("Orders");
				table.Columns.Add("Qty", typeof(int));
				table.Columns.Add("Code", typeof(uint));
				table.Rows.Add(7, 5u);
				// The row's table name becomes the prefix, giving "Orders.Qty" and "Orders.Code".
				// A uint column still comes out as Numeric.
				v.AddFromDataRow(table.Rows[0]);
				v.AddFromStream("Stream", new MemoryStream(Encoding.UTF8.GetBytes("from a stream")));
				v.AddFromTextReader("Reader", new StringReader("from a reader"));
				v.AddFromHandle("Handle", new IntPtr(1234), LlFieldType.Drawing_hBitmap);
			});

			LlCore core = ll.Core;
			Assert.Equal("text", core.LlGetVariableContents("S"));
			Assert.Equal(LlFieldType.Text, core.LlGetVariableType("S"));
			Assert.Equal("42", core.LlGetVariableContents("I"));
			Assert.Equal(LlFieldType.Numeric, core.LlGetVariableType("I"));
			Assert.Equal("2.5", core.LlGetVariableContents("D"));
			Assert.Equal(LlFieldType.Boolean, core.LlGetVariableType("B"));
			// 2000-01-01 12:00 is 36526 days after 1899-12-30 plus half a day, the OLE automation
			// date. It is written with a decimal point even under de-DE.
			Assert.Equal("36526.5", core.LlGetVariableContents("T"));
			Assert.Equal(LlFieldType.Date_Delphi, core.LlGetVariableType("T"));
			Assert.Equal("4006381333931", core.LlGetVariableContents("Code"));
			Assert.Equal((LlFieldType)(LlConst.LL_BARCODE_EAN13 | LlConst.LL_BARCODE_WITHTEXT), core.LlGetVariableType("Code"));
			Assert.Equal("12.5", core.LlGetVariableContents("M"));
			Assert.Equal(LlFieldType.Numeric, core.LlGetVariableType("M"));
			Assert.Equal(LlFieldType.Boolean, core.LlGetVariableType("Typed"));
			Assert.Equal("Ada", core.LlGetVariableContents("Customer.Name"));
			Assert.Equal("London", core.LlGetVariableContents("Addr.City"));
			Assert.Equal("(NULL)", core.LlGetVariableContents("Addr.Fax"));
			Assert.Equal("7", core.LlGetVariableContents("Orders.Qty"));
			Assert.Equal(LlFieldType.Numeric, core.LlGetVariableType("Orders.Code"));
			Assert.Equal("from a stream", core.LlGetVariableContents("Stream"));
			Assert.Equal("from a reader", core.LlGetVariableContents("Reader"));
			Assert.Equal("1234", core.LlGetVariableContents("Handle"));
			Assert.Equal(LlFieldType.Drawing_hBitmap, core.LlGetVariableType("Handle"));

			// Clear restarts the variable definition in the engine, so a later lookup fails with
			// LL_ERR_UNKNOWNVARIABLE instead of returning old contents.
			v.Clear();
			LLException e = Assert.ThrowsAny<LLException>(() => core.LlGetVariableContents("S"));
			Assert.Equal(LlConst.LL_ERR_UNKNOWNVARIABLE, e.ErrorCode);
		}
	}

	[Fact]
	public void FieldsAndChartFieldsReachTheEngineAndClearClearsThem()
	{
		using (ListLabel ll = new ListLabel())
		{
			ll.Fields.Add("Item.Price", 9.5);
			ll.ChartFields.Add("Sales.Month", "May");
			// Each of the two rows redefines Chart.Value, so the engine is left holding the last
			// one, 2.
			ll.ChartFields.AddFromDataTable("Chart", CreateTable());
			Assert.Equal("9.5", ll.Core.LlGetFieldContents("Item.Price"));
			Assert.Equal(LlFieldType.Numeric, ll.Core.LlGetFieldType("Item.Price"));
			Assert.Equal("May", ll.Core.LlGetChartFieldContents("Sales.Month"));
			Assert.Equal("2", ll.Core.LlGetChartFieldContents("Chart.Value"));

			ll.Fields.Clear();
			ll.ChartFields.Clear();
			Assert.Equal(LlConst.LL_ERR_UNKNOWNFIELD, Assert.ThrowsAny<LLException>(() => ll.Core.LlGetFieldContents("Item.Price")).ErrorCode);
			Assert.ThrowsAny<LLException>(() => ll.Core.LlGetChartFieldContents("Sales.Month"));
		}
	}

	private static DataTable CreateTable()
	{
		DataTable table = new DataTable("Chart");
		table.Columns.Add("Value", typeof(int));
		table.Rows.Add(1);
		table.Rows.Add(2);
		return table;
	}
}

// The rule by which the engine's return codes become results or exceptions.
public class ReturnCodeTests
{
	[Fact]
	public void CheckReturnPassesValuesAndWarningsAndThrowsTheMatchingExceptionWithTheEngineText()
	{
		// Plain values and the two warnings pass through unchanged. Three error codes throw their
		// own exception types. Any other error, such as LL_ERR_BAD_JOBHANDLE, throws the base
		// LLException exactly, since Assert.Throws does not accept subclasses. Its Message is the
		// engine's own text for that code.
		Assert.Equal(5, LLException.CheckReturn(5));
		Assert.Equal(LL.LL_WRN_REPEAT_DATA, LLException.CheckReturn(LL.LL_WRN_REPEAT_DATA));
		Assert.Equal(LL.LL_WRN_TABLECHANGE, LLException.CheckReturn(LL.LL_WRN_TABLECHANGE));
		Assert.Throws<LL_UnknownProperty_Exception>(() => LLException.CheckReturn(LlConst.LL_ERR_UNKNOWNPROPERTY));
		Assert.Throws<LL_InvalidOperation_Exception>(() => LLException.CheckReturn(LlConst.LL_ERR_INVALIDOPERATION));
		Assert.Throws<LL_CfgNotFound_Exception>(() => LLException.CheckReturn(LlConst.LL_ERR_CFGNOTFOUND));
		LLException other = Assert.Throws<LLException>(() => LLException.CheckReturn(LlConst.LL_ERR_BAD_JOBHANDLE));
		Assert.Equal(LlConst.LL_ERR_BAD_JOBHANDLE, other.ErrorCode);
		Assert.Equal(new LlCore().LlGetErrortext(LlConst.LL_ERR_BAD_JOBHANDLE), other.Message);
		Assert.NotEqual(string.Empty, other.Message);
	}
}
