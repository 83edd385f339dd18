/*
 * Drives the engine's low-level calls through ListLabel.Core: expressions, RTF objects, debug
 * logging, mail jobs, project parameters, sort orders, enumeration, printer files and sketches,
 * table filters and column info, and sum and user variables. Each test builds its own ListLabel in
 * a using block and registers variables, fields or a project first, because the core calls read
 * that state. Handle-based calls follow a create, use, free order, and a handle must not be used
 * after it is freed. Printing tests build a project through the DOM, add data, export to a text
 * file with the PrintSetup helpers, print, and then match the exported lines.
 */
using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Linq;
using evrilix.ListLabel14;
using evrilix.ListLabel14.Dom;
using Xunit;

// An expression over the program's variables is parsed and evaluated; a bad one gives its error text.
public class CoreExpressionTests
{
	/// <summary>
	/// Parses three expressions, evaluates them against the variables' current values, frees them,
	/// and then checks the error text that each bad parse or evaluation leaves behind.
	/// </summary>
	[Fact]
	public void ExpressionsEvaluateOverTheVariablesAndABadOneGivesItsErrorText()
	{
		using (ListLabel ll = new ListLabel())
		{
			ll.Variables.Add("Qty", 7);
			ll.Variables.Add("Price", 2.5);
			ll.Variables.Add("Name", "Ada");
			// Item.No is registered as a field, not a variable, so it parses only when
			// LlExprParse's second argument is true; with false it is an unknown variable.
			ll.Fields.Add("Item.No", 42);
			LlCore core = ll.Core;

			// A good parse returns a handle of at least 1. The result is 7 * 2.5 + 1 = 18.5, a
			// Double because Price is a double.
			int total = core.LlExprParse("Qty * Price + 1", false);
			Assert.True(total >= 1);
			Assert.Equal(LlExprType.Double, core.LlExprType(total));
			Assert.Equal("18.5", core.LlExprEvaluate(total));
			// Adding Qty again replaces its value instead of failing as a duplicate. The handle
			// reads variables when it is evaluated, so without reparsing it gives 3 * 2.5 + 1 =
			// 8.5.
			ll.Variables.Add("Qty", 3);
			Assert.Equal("8.5", core.LlExprEvaluate(total));

			int greeting = core.LlExprParse("\"Dear \" + Name", false);
			Assert.Equal(LlExprType.String, core.LlExprType(greeting));
			Assert.Equal("Dear Ada", core.LlExprEvaluate(greeting));
			// With fields visible, Item.No is 42, so 42 > 40 holds and Name = 'Ada' is true. The
			// Or is therefore true and the whole result is True.
			int test = core.LlExprParse("Item.No > 40 And (Name = 'Ada' Or Qty < 0)", true);
			Assert.Equal(LlExprType.Bool, core.LlExprType(test));
			Assert.Equal("True", core.LlExprEvaluate(test));
			// After LlExprFree a handle is no longer valid: evaluating it throws an LLException
			// carrying LL_ERR_BAD_EXPRESSION.
			core.LlExprFree(total);
			core.LlExprFree(greeting);
			core.LlExprFree(test);
			Assert.Equal(LlConst.LL_ERR_BAD_EXPRESSION, Assert.ThrowsAny<LLException>(() => core.LlExprEvaluate(total)).ErrorCode);

			// A failed parse returns 0 rather than throwing, and its message is read afterwards
			// from LlExprError. Positions count from 1.
			Assert.Equal(0, core.LlExprParse("Item.No + 1", false));
			Assert.Equal("unknown variable 'Item.No' at position 1", core.LlExprError());
			// The reported position is that of the '+': N, a, m, e and a space take positions 1 to
			// 5, so '+' is at 6.
			Assert.Equal(0, core.LlExprParse("Name + Qty", false));
			Assert.Equal("the operator '+' at position 6 cannot take a string and a number", core.LlExprError());
			Assert.Equal(0, core.LlExprParse("(Qty + 1", false));
			Assert.Equal("')' expected at the end of the expression", core.LlExprError());
			// Qty is now 3, so the divisor is 0. Parsing succeeds, but evaluation throws, and the
			// position is that of '/' (seven characters in, counting "Price " first).
			int ratio = core.LlExprParse("Price / (Qty - 3)", false);
			Assert.Throws<LL_Expression_Exception>(() => core.LlExprEvaluate(ratio));
			Assert.Equal("division by zero at position 7", core.LlExprError());

			// Unlike LlExprParse, ListLabel.EvaluateExpression throws on an unknown variable, and
			// the exception message carries the same error text.
			LL_Expression_Exception e = Assert.Throws<LL_Expression_Exception>(() => ll.EvaluateExpression("Missing * 2", false));
			Assert.Contains("unknown variable 'Missing'", e.Message);
		}
	}

	/// <summary>
	/// Checks that External$ hands its argument to the Evaluate event and returns the handler's
	/// ResultValue, both in a direct evaluation and in a printed table cell.
	/// </summary>
	[Fact]
	public void ExternalGivesTheEvaluateHandlersAnswerInExpressionsAndPrintedTables()
	{
		string dir = PrintSetup.Dir();
		using (ListLabel ll = new ListLabel())
		{
			ArrayList asked = new ArrayList();
			// The handler upper-cases whatever External$ receives. IsEvaluating tells a parse-time
			// call apart from an evaluating one.
			ll.Evaluate += delegate(object sender, EvaluateEventArgs e)
			{
				asked.Add(e.IsEvaluating + ":" + e.Contents);
				e.ResultValue = e.Contents.ToUpper();
			};
			// Parsing calls the handler once with IsEvaluating false, and evaluating calls it once
			// more with true, so asked ends with two entries.
			int external = ll.Core.LlExprParse("External$(\"x\")", false);
			Assert.Equal("X", ll.Core.LlExprEvaluate(external));
			Assert.Equal(new[] { "False:x", "True:x" }, asked.ToArray());

			string file = Path.Combine(dir, "external.lst");
			using (ListLabelDomCollectionProject project = new ListLabelDomCollectionProject(ll))
			{
				project.Create(LlProject.List, file);
				// The data line has one text field whose contents are the External$ formula. The
				// export writes that field as "formula=value".
				project.Objects.AddNewReportContainer().SubItems.AddNewTable().Lines.Data.AddNew().Fields.AddNewText().Contents = "External$(\"Price of \" + Item.Name)";
				project.Save();
			}
			// The checks below expect three records whose Item.Name runs from "Item 1" to "Item
			// 3".
			PrintSetup.Data(ll, 3);
			PrintSetup.ExportTo(ll, dir, "external.txt");
			PrintSetup.Print(ll, LlProject.List, file, LlPrintMode.Export);
			string printed = File.ReadAllText(Path.Combine(dir, "external.txt"));
			// The handler upper-cases "Price of Item i", so each record's line ends in "PRICE OF
			// ITEM i".
			for (int i = 1; i <= 3; i++)
				Assert.Contains("Item.Name=Item " + i + "\tExternal$(\"Price of \" + Item.Name)=PRICE OF ITEM " + i + "\n", printed);
		}
	}
}

// An RTF object keeps the text it is given and gives it back raw, plain, and with its «expressions» replaced.
public class CoreRtfTests
{
	[Fact]
	public void AnRtfObjectGivesBackItsTextRawPlainAndWithVariables()
	{
		using (ListLabel ll = new ListLabel())
		{
			ll.Variables.Add("Name", "Ada");
			LlCore core = ll.Core;
			// Each created object gets its own handle of at least 1.
			int rtf = core.LlRTFCreateObject();
			int other = core.LlRTFCreateObject();
			Assert.True(rtf >= 1);
			Assert.NotEqual(rtf, other);

			// The text holds a «Name» placeholder, an escaped é and escaped braces, so one string
			// tests substitution, RTF stripping and RTF escapes together.
			string text = @"{\rtf1\ansi{\fonttbl{\f0 Arial;}}\f0\fs20 Dear \b «Name»\b0 ,\par caf\'e9 \{ok\}}";
			core.LlRTFSetText(rtf, text);
			core.LlRTFSetText(other, "no RTF: «Name»");
			// Rtf with Normal gives the text back exactly as it was set. Rtf with Raw keeps the
			// RTF but replaces «Name» with the variable's value.
			Assert.Equal(text, core.LlRTFGetText(rtf, LlRTFTextMode.Rtf, LlRTFContentMode.Normal));
			Assert.Equal(text.Replace("«Name»", "Ada"), core.LlRTFGetText(rtf, LlRTFTextMode.Rtf, LlRTFContentMode.Raw));
			// Plain output drops control words: \par becomes a newline, the hex escape becomes é,
			// and \{ \} become braces. The space after \b0 only ends that control word, so no
			// space appears before the comma.
			Assert.Equal("Dear «Name»,\ncafé {ok}", core.LlRTFGetText(rtf, LlRTFTextMode.Plain, LlRTFContentMode.Normal));
			// This overload takes flags as an int, and RTFGETTEXT_PLAIN returns plain text with
			// the placeholder already replaced.
			Assert.Equal("Dear Ada,\ncafé {ok}", core.LlRTFGetText(rtf, (int)LlRTFGetTextFlags.RTFGETTEXT_PLAIN));
			// Text that is not RTF is kept as plain text and still has its placeholders replaced.
			Assert.Equal("no RTF: Ada", core.LlRTFGetText(other, LlRTFTextMode.Plain, LlRTFContentMode.Raw));

			// Editing with null window handles returns 0. Neither editing nor copying to the
			// clipboard changes the stored text, as the next check shows.
			Assert.Equal(0, core.LlRTFEditObject(rtf, IntPtr.Zero, IntPtr.Zero, LlProject.List, true));
			core.LlRTFCopyToClipboard(rtf);
			Assert.Equal(text, core.LlRTFGetText(rtf, LlRTFTextMode.Rtf, LlRTFContentMode.Normal));
			core.LlRTFDeleteObject(rtf);
			core.LlRTFDeleteObject(other);
		}
	}

	/// <summary>
	/// Renders an RTF object into a 300x200 bitmap and checks that ink appears only inside the
	/// target rectangle.
	/// </summary>
	[Fact]
	public void AnRtfObjectIsDisplayedInTheGivenRectangle()
	{
		using (ListLabel ll = new ListLabel())
		using (Bitmap bitmap = new Bitmap(300, 200))
		{
			ll.Variables.Add("Name", "Ada");
			ll.Variables.Add("Total", 42);
			int rtf = ll.Core.LlRTFCreateObject();
			ll.Core.LlRTFSetText(rtf, @"{\rtf1\ansi Dear \b «Name»\b0 ,\par your total is «Total».}");
			using (Graphics graphics = Graphics.FromImage(bitmap))
			{
				graphics.Clear(Color.White);
				// GetHdc locks the Graphics object until ReleaseHdc is called, so the pair must
				// enclose the display call.
				IntPtr hdc = graphics.GetHdc();
				// RECT takes left, top, right and bottom, so (50, 50, 250, 150) is the same
				// 200x100 area as the Rectangle(50, 50, 200, 100) checked below.
				ll.Core.LlRTFDisplay(rtf, hdc, new RECT(50, 50, 250, 150), true, IntPtr.Zero);
				graphics.ReleaseHdc(hdc);
			}
			Assert.True(PreviewSetup.Ink(bitmap, new Rectangle(50, 50, 200, 100)) > 0.01);
			// These four bands surround the target: the top 50 rows, the bottom 50 rows, and the
			// left and right 50 columns of the middle rows. Their ink must add up to 0.
			Assert.Equal(0, PreviewSetup.Ink(bitmap, new Rectangle(0, 0, 300, 50)) + PreviewSetup.Ink(bitmap, new Rectangle(0, 150, 300, 50))
				+ PreviewSetup.Ink(bitmap, new Rectangle(0, 50, 50, 100)) + PreviewSetup.Ink(bitmap, new Rectangle(250, 50, 50, 100)));
		}
	}
}

// Debug output with LogToFile is appended to the file that DebugLogFilePath names, and nothing once Debug is off.
public class CoreDebugLogTests
{
	[Fact]
	public void DebugOutputGoesToTheLogFileWhileDebugLogsToFile()
	{
		// A GUID in the file name keeps each run's log separate.
		string log = Path.Combine(Path.GetTempPath(), "ll14-debug-" + Guid.NewGuid().ToString("N") + ".log");
		using (ListLabel ll = new ListLabel())
		{
			ll.DebugLogFilePath = log;
			// Output reaches the file only with both flags set.
			ll.Debug = LlDebug.Enabled | LlDebug.LogToFile;
			ll.Core.LlDebugOutput("first");
			// The indent argument of 1 puts two spaces before the text, as the expected "  second"
			// shows.
			ll.Core.LlDebugOutput(1, "second");
			ll.Debug = LlDebug.Disabled;
			// Once Debug is Disabled, this line must not be appended.
			ll.Core.LlDebugOutput("not logged");
		}
		// The log is read only after the ListLabel is disposed.
		Assert.Equal("first\n  second\n", File.ReadAllText(log));
		File.Delete(log);
	}
}

// A file is sent through LsMail*: the stand-in's mail service writes the message with its options and the attachment.
public class CoreMailTests
{
	[Fact]
	public void SendingAFileWritesTheMessageWithItsOptionsAndTheAttachment()
	{
		// The attachment text is 20 characters long, which is the byte count the message is
		// expected to report.
		string attachment = Path.Combine(Path.GetTempPath(), "ll14-mail-report.txt");
		File.WriteAllText(attachment, "page 1 of the report");
		// The GUID subject picks out this test's message among any other ll14-mail-*.eml files in
		// the temp folder.
		string subject = "Report " + Guid.NewGuid().ToString("N");
		using (ListLabel ll = new ListLabel())
		{
			LlCore core = ll.Core;
			int mail = core.LsMailJobOpen((int)LlLanguage.English);
			Assert.True(mail >= 1);
			core.LsMailSetOptionString(mail, "To", "ada@example.org");
			core.LsMailSetOptionString(mail, "Subject", subject);
			core.LsMailSetOptionString(mail, "Body", "The report is attached.");
			core.LsMailSetOptionString(mail, "AttachmentList", attachment);
			// The job is closed after sending. The written message is then found by scanning the
			// temp folder.
			core.LsMailSendFile(mail);
			core.LsMailJobClose(mail);

			string message = null;
			foreach (string file in Directory.GetFiles(Path.GetTempPath(), "ll14-mail-*.eml"))
				if (File.ReadAllText(file).Contains(subject))
				{
					message = File.ReadAllText(file);
					File.Delete(file);
				}
			Assert.NotNull(message);
			// To, Subject and AttachmentList are written as header lines in the order they were
			// set. Body is not a header: it follows the blank line.
			Assert.Contains("\nTo: ada@example.org\nSubject: " + subject + "\nAttachmentList: " + attachment + "\n\nThe report is attached.\n", message);
			// Each attachment is numbered from 1 and listed with its path, its size in bytes and
			// its contents.
			Assert.Contains("--- attachment 1: " + attachment + " (20 bytes) ---\npage 1 of the report\n", message);

			// A job with only a subject has no To, so sending it throws LL_Parameter_Exception.
			// The job is still closed afterwards.
			int unaddressed = core.LsMailJobOpen((int)LlLanguage.English);
			core.LsMailSetOptionString(unaddressed, "Subject", subject);
			Assert.Throws<LL_Parameter_Exception>(() => core.LsMailSendFile(unaddressed));
			core.LsMailJobClose(unaddressed);
		}
		File.Delete(attachment);
	}
}

// Project parameters keep their flags, sort orders keep their order, enumeration walks what was defined.
public class CoreProjectSettingsTests
{
	[Fact]
	public void ProjectParametersKeepTheirFlagsAndFormulasAreEvaluatedForPrinting()
	{
		using (ListLabel ll = new ListLabel())
		{
			ll.Variables.Add("Name", "Ada");
			LlCore core = ll.Core;
			// Greeting is stored as a formula, while Mail.To is stored as a plain value marked
			// Private.
			core.LlSetDefaultProjectParameter("Greeting", "\"Dear \" + Name", LlProjectParameterFlag.Formula);
			core.LlSetDefaultProjectParameter("Mail.To", "ada@example.org", LlProjectParameterFlag.Value | LlProjectParameterFlag.Private);

			// The ref argument is overwritten with the stored flags; Public is only its starting
			// value.
			LlProjectParameterFlag flags = LlProjectParameterFlag.Public;
			Assert.Equal("ada@example.org", core.LlGetDefaultProjectParameter("Mail.To", ref flags));
			Assert.Equal(LlProjectParameterFlag.Value | LlProjectParameterFlag.Private, flags);
			// "greeting" finds "Greeting", so parameter names are looked up without regard to
			// case.
			Assert.Equal("\"Dear \" + Name", core.LlGetDefaultProjectParameter("greeting", ref flags));
			Assert.Equal(LlProjectParameterFlag.Formula, flags);

			// With true the formula is evaluated using the current variables; with false its text
			// is returned unevaluated.
			Assert.Equal("Dear Ada", core.LlPrintGetProjectParameter("Greeting", true, LlProjectParameterFlag.Public));
			Assert.Equal("\"Dear \" + Name", core.LlPrintGetProjectParameter("Greeting", false, LlProjectParameterFlag.Public));
			// A print-time value overrides what printing sees, but the default stays as it was.
			core.LlPrintSetProjectParameter("Mail.To", "bob@example.org", LlProjectParameterFlag.Value);
			Assert.Equal("bob@example.org", core.LlPrintGetProjectParameter("Mail.To", true, LlProjectParameterFlag.Public));
			Assert.Equal("ada@example.org", core.LlGetDefaultProjectParameter("Mail.To", ref flags));
			Assert.Equal(LlConst.LL_ERR_UNKNOWNPROPERTY, Assert.ThrowsAny<LLException>(() => core.LlPrintGetProjectParameter("Missing", false, LlProjectParameterFlag.Public)).ErrorCode);

			string file = Path.Combine(Path.GetTempPath(), "ll14-parameters-" + Guid.NewGuid().ToString("N") + ".lst");
			using (ListLabelDomCollectionProject project = new ListLabelDomCollectionProject(ll))
			{
				// A Greeting parameter defined in the project takes precedence over the default,
				// giving "Hello Ada". A print-time value then overrides the project's parameter as
				// well.
				project.Open(LlProject.List, file, LlDomFileMode.Create, LlDomAccessMode.ReadWrite);
				ListLabelDomProjectParameter greeting = new ListLabelDomProjectParameter(project.Parameters, "Greeting");
				greeting.Contents = "\"Hello \" + Name";
				greeting.Flags = LlProjectParameterFlag.Formula;
				Assert.Equal("Hello Ada", core.LlPrintGetProjectParameter("Greeting", true, LlProjectParameterFlag.Public));
				core.LlPrintSetProjectParameter("Greeting", "Hi", LlProjectParameterFlag.Value);
				Assert.Equal("Hi", core.LlPrintGetProjectParameter("Greeting", true, LlProjectParameterFlag.Public));
			}
		}
	}

	[Fact]
	public void SortOrdersAreKeptInOrderAndThePrintHasTheFirst()
	{
		using (ListLabel ll = new ListLabel())
		{
			LlCore core = ll.Core;
			// LlDefineSortOrderStart begins an empty list, and with no entries the print's sort
			// order is "".
			core.LlDefineSortOrderStart();
			Assert.Equal("", core.LlPrintGetSortOrder());
			core.LlDefineSortOrder("ByName", "by name");
			core.LlDefineSortOrder("ByDate", "by date");
			// With several orders defined, the print has the first one.
			Assert.Equal("ByName", core.LlPrintGetSortOrder());
			// Starting again discards the earlier list, so only ByDate remains.
			core.LlDefineSortOrderStart();
			core.LlDefineSortOrder("ByDate", "by date");
			Assert.Equal("ByDate", core.LlPrintGetSortOrder());
			// A sort order with an empty name is rejected.
			Assert.Throws<LL_Parameter_Exception>(() => core.LlDefineSortOrder("", "no name"));
		}
	}

	[Fact]
	public void EnumerationWalksTheDefinedVariablesAndFieldsByType()
	{
		using (ListLabel ll = new ListLabel())
		{
			ll.Variables.Add("Name", "Ada");
			ll.Variables.Add("Qty", 7);
			ll.Fields.Add("Item.Price", 9.5);
			LlCore core = ll.Core;

			// The Unknown filter lets every type through. Variables come back in the order they
			// were added, each as name, value and type.
			Assert.Equal(new[] { "Name=Ada:Text", "Qty=7:Numeric" }, Walk(core, core.LlEnumGetFirstVar(LlFieldType.Unknown), LlFieldType.Unknown));
			Assert.Equal(new[] { "Qty=7:Numeric" }, Walk(core, core.LlEnumGetFirstVar(LlFieldType.Numeric), LlFieldType.Numeric));
			Assert.Equal(new[] { "Item.Price=9.5:Numeric" }, Walk(core, core.LlEnumGetFirstField(LlFieldType.Unknown), LlFieldType.Unknown));
			// No text fields are defined, so the walk ends at once.
			Assert.Empty(Walk(core, core.LlEnumGetFirstField(LlFieldType.Text), LlFieldType.Text));
		}
	}

	/// <summary>
	/// Walks an enumeration from its first position and stops when a position is 0. Each step
	/// formats the entry as "name=value:type", and the next position is asked for with the same
	/// type filter.
	/// </summary>
	private static string[] Walk(LlCore core, int position, LlFieldType filter)
	{
		ArrayList entries = new ArrayList();
		for (; position != 0; position = core.LlEnumGetNextEntry(position, filter))
		{
			// The ref arguments must be initialised before the call and are overwritten by it.
			string name = "", value = "";
			int handle = 0;
			LlFieldType type = LlFieldType.Unknown;
			core.LlEnumGetEntry(position, ref name, ref value, ref handle, ref type);
			entries.Add(name + "=" + value + ":" + type);
		}
		return (string[])entries.ToArray(typeof(string));
	}
}

// The printer file of a project: printers and DEVMODE settings per page kind, read back from the file; the sketch beside it.
public class CorePrinterFileTests
{
	[Fact]
	public void ThePrinterFileKeepsEachPagesPrinterAndSettingsAndTheDefaultRemovesIt()
	{
		// A GUID-named folder keeps the printer file and sketch apart from other runs.
		string dir = Path.Combine(Path.GetTempPath(), "ll14-printers-" + Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(dir);
		string project = Path.Combine(dir, "invoice.lst");
		using (ListLabel ll = new ListLabel())
		{
			LlCore core = ll.Core;
			// ".prn" is given with its leading dot and the others without, yet the printer file is
			// still invoice.prn.
			core.LlSetFileExtensions(LlProject.List, "lst", ".prn", "skt");

			DEVMODE settings = new DEVMODE();
			settings.dmDeviceName = "Office Laser";
			// 0x1 | 0x100 | 0x10000 = 0x10101, the Fields value written. Only the flagged settings
			// are written, so the paper size, which is set but not flagged, gets no line.
			settings.dmFields = 0x1 | 0x100 | 0x10000;	// DM_ORIENTATION, DM_COPIES, DM_FORMNAME
			settings.dmOrientation = 2;
			settings.dmCopies = 3;
			settings.dmPaperSize = 9;
			settings.dmFormName = "A4";
			// An empty printer name together with settings takes the device name from
			// dmDeviceName.
			core.LlSetPrinterInPrinterFile(LlProject.List, project, LlPrinterIndex.FirstPage, "", settings);
			core.LlSetPrinterInPrinterFile(LlProject.List, project, LlPrinterIndex.OtherPages, "Plain Printer");
			string printerFile = Path.Combine(dir, "invoice.prn");
			Assert.EndsWith("[FirstPage]\nDevice=Office Laser\nFields=0x10101\nOrientation=2\nCopies=3\nFormName=A4\n"
				+ "[OtherPages]\nDevice=Plain Printer\n", File.ReadAllText(printerFile));

			// AllPages rewrites both sections with the device name alone, dropping the earlier
			// settings lines.
			core.LlSetPrinterInPrinterFile(LlProject.List, project, LlPrinterIndex.AllPages, "Office Laser");
			Assert.EndsWith("[FirstPage]\nDevice=Office Laser\n[OtherPages]\nDevice=Office Laser\n", File.ReadAllText(printerFile));
			// AllPages with an empty name and no settings is rejected.
			Assert.Throws<LL_Parameter_Exception>(() => core.LlSetPrinterInPrinterFile(LlProject.List, project, LlPrinterIndex.AllPages, ""));
			// Copying a printer configuration needs a print job in progress.
			Assert.Equal(LlConst.LL_ERR_NOT_YET_PRINTING, Assert.ThrowsAny<LLException>(() => core.LlPrintCopyPrinterConfiguration(Path.Combine(dir, "saved.prn"), LlPrinterConfiguration.Save)).ErrorCode);
			// Resetting the printer to the default deletes the printer file.
			core.LlSetPrinterToDefault(LlProject.List, project);
			Assert.False(File.Exists(printerFile));

			// A sketch needs the project file to exist. Once it does, the sketch file ends with
			// the project's contents.
			Assert.Throws<LL_CfgNotFound_Exception>(() => core.LlCreateSketch(LlProject.List, project));
			File.WriteAllText(project, "Project\n  Name=invoice\n");
			core.LlCreateSketch(LlProject.List, project);
			Assert.EndsWith("Project\n  Name=invoice\n", File.ReadAllText(Path.Combine(dir, "invoice.skt")));
		}
		Directory.Delete(dir, true);
	}
}

// A table of a printed project: its filter leaves out the records that fail it, each with FailsFilter; its data line's
// columns have the lefts, widths and kinds of their fields.
public class CoreTableTests
{
	/// <summary>
	/// Builds a table named Stock with the given filter. Its data line has columns of width 20000,
	/// 50000 and 30000, so their lefts are 0, 20000 and 70000.
	/// </summary>
	private static string Project(ListLabel ll, string dir, string filter)
	{
		string file = Path.Combine(dir, "table.lst");
		using (ListLabelDomCollectionProject project = new ListLabelDomCollectionProject(ll))
		{
			project.Create(LlProject.List, file);
			ListLabelDomSubItemTable table = project.Objects.AddNewReportContainer().SubItems.AddNewTable();
			table.Name = "Stock";
			table.Filter = filter;
			ListLabelDomTableLineData line = table.Lines.Data.AddNew();
			ListLabelDomTableFieldText no = line.Fields.AddNewText(), name = line.Fields.AddNewText();
			no.Contents = "Item.No";
			no.Width = "20000";
			name.Contents = "Item.Name";
			name.Width = "50000";
			line.Fields.AddNewBarcode().Width = "30000";
			project.Save();
		}
		return file;
	}

	[Fact]
	public void AFilteredTablePrintsTheMatchingRecordsAndReportsTheOthers()
	{
		string dir = PrintSetup.Dir();
		using (ListLabel ll = new ListLabel())
		{
			// Five records against "Item.No > 3": records 1 to 3 fail the filter, and only 4 and 5
			// are printed.
			string project = Project(ll, dir, "Item.No > 3");
			PrintSetup.Data(ll, 5);
			PrintSetup.ExportTo(ll, dir, "filtered.txt");
			string filter = null;
			ArrayList failed = new ArrayList();
			// The filter is read while print options are defined, before any record is printed.
			ll.DefinePrintOptions += delegate { filter = ll.Core.LlPrintGetFilterExpression(); };
			ll.FailsFilter += delegate
			{
				// For each rejected record, both LlPrintWillMatchFilter and LlPrintDidMatchFilter
				// report False.
				failed.Add(ll.Core.LlGetFieldContents("Item.No") + ":" + ll.Core.LlPrintWillMatchFilter() + ":" + ll.Core.LlPrintDidMatchFilter());
			};
			PrintSetup.Print(ll, LlProject.List, project, LlPrintMode.Export);

			Assert.Equal("Item.No > 3", filter);
			Assert.Equal(new[] { "1:False:False", "2:False:False", "3:False:False" }, failed.ToArray());
			string printed = File.ReadAllText(Path.Combine(dir, "filtered.txt"));
			Assert.Equal(new[] { "4", "5" }, System.Text.RegularExpressions.Regex.Matches(printed, "Item.No=(\\d+)").Cast<System.Text.RegularExpressions.Match>().Select(m => m.Groups[1].Value));
		}
	}

	[Fact]
	public void ColumnInfoGivesEachColumnsLeftWidthAndKind()
	{
		string dir = PrintSetup.Dir();
		using (ListLabel ll = new ListLabel())
		{
			string project = Project(ll, dir, "");
			PrintSetup.Data(ll, 1);
			PrintSetup.ExportTo(ll, dir, "columns.txt");
			ArrayList columns = new ArrayList();
			int unknown = 0;
			ll.DefinePrintOptions += delegate
			{
				for (int i = 0; i < 3; i++)
				{
					LlColumn column = new LlColumn();
					// Each call is expected to return 3, the number of columns in the line. The
					// two text columns share one type code and the barcode has another.
					columns.Add(ll.Core.LlPrintGetColumnInfo("Stock", i, column) + ":" + column.nLeft + "+" + column.nWidth + ":" + column.nType.ToString("X"));
				}
				// The handler runs inside Print, so the error code is kept in a captured variable
				// and checked afterwards. An unknown table gives LL_ERR_UNKNOWNOBJECT; index 3 is
				// past the last column, 2.
				unknown = Assert.ThrowsAny<LLException>(() => ll.Core.LlPrintGetColumnInfo("Missing", 0, new LlColumn())).ErrorCode;
				Assert.Throws<LL_Parameter_Exception>(() => ll.Core.LlPrintGetColumnInfo("Stock", 3, new LlColumn()));
			};
			PrintSetup.Print(ll, LlProject.List, project, LlPrintMode.Export);

			Assert.Equal(new[] { "3:0+20000:10000000", "3:20000+50000:10000000", "3:70000+30000:40000000" }, columns.ToArray());
			Assert.Equal(LlConst.LL_ERR_UNKNOWNOBJECT, unknown);
		}
	}
}

// The project's sum and user variables run along with the printed lines: a page sum starts again on each page.
public class CoreSumVariableTests
{
	[Fact]
	public void SumAndUserVariablesFollowThePrintedLines()
	{
		string dir = PrintSetup.Dir();
		using (ListLabel ll = new ListLabel())
		{
			string file = PrintSetup.Project(ll, dir, LlProject.List);
			using (ListLabelDomCollectionProject project = new ListLabelDomCollectionProject(ll))
			{
				project.Open(LlProject.List, file, LlDomFileMode.Open, LlDomAccessMode.ReadWrite);
				ListLabelDomSumVariable total = project.SumVariables.AddNew(), pageTotal = project.SumVariables.AddNew();
				total.Name = "Total";
				total.Contents = "Item.No";
				// IsPageSum is set as text. True makes the sum restart on each new page.
				total.IsPageSum = "False";
				pageTotal.Name = "PageTotal";
				pageTotal.Contents = "Item.No * 2";
				pageTotal.IsPageSum = "True";
				ListLabelDomUserVariable last = project.UserVariables.AddNew();
				last.Name = "Last";
				last.Contents = "Report.Title + \": \" + Item.Name";
				project.Save();
			}
			// Twenty-five records. The checks below rely on pages of ten records each.
			PrintSetup.Data(ll, 25);
			PrintSetup.ExportTo(ll, dir, "sums.txt");
			ArrayList seen = new ArrayList();
			ll.DefineFields += delegate(object sender, DefineElementsEventArgs e)
			{
				// The design-mode call is skipped, so seen[i] is the snapshot taken before record
				// i + 1 is defined.
				if (!e.IsDesignMode)
					seen.Add(ll.Core.LlGetSumVariableContents("Total") + "/" + ll.Core.LlGetSumVariableContents("PageTotal") + "/" + ll.Core.LlGetUserVariableContents("Last"));
			};
			PrintSetup.Print(ll, LlProject.List, file, LlPrintMode.Export);

			// after records 1..10 (page 1), then 11 and 12 on page 2
			Assert.Equal("55/110/Stock: Item 10", seen[10]);
			// Total is 1 + … + 12 = 78. PageTotal restarted on page 2, so it is (11 + 12) * 2 =
			// 46.
			Assert.Equal("78/46/Stock: Item 12", seen[12]);
			// After the last record Total is 1 + … + 25 = 325. PageTotal covers only the last
			// page, 21 to 25: (21 + … + 25) * 2 = 115 * 2 = 230.
			Assert.Equal(325m, ll.Core.LlGetSumVariableContents("Total"));
			Assert.Equal(230m, ll.Core.LlGetSumVariableContents("PageTotal"));
			Assert.Equal("Stock: Item 25", ll.Core.LlGetUserVariableContents("Last"));
			// Setting a sum variable to "7.5" replaces its value.
			ll.Core.LlDefineSumVariable("Total", "7.5");
			GermanCulture.Run(() => Assert.Equal(7.5m, ll.Core.LlGetSumVariableContents("Total")));	// the engine's sums are in C notation all the same
		}
	}
}
