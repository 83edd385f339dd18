/*
 * Builds report projects through the DOM, feeds them data through the component's define events,
 * prints them and checks the export text, the order of events and the drawing callbacks. A test
 * gets a fresh directory from Dir, writes a project there with Project, attaches the data handlers
 * with Data and, for exports, the TXT options with ExportTo before it calls Print. Pages then
 * splits the export file at its page markers. The counters in Data live in locals captured by its
 * handlers and keep counting for as long as those handlers stay attached.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using evrilix.ListLabel14;
using evrilix.ListLabel14.Dom;
using Xunit;

// What the print tests share: a project made through the DOM, and a calling program that defines its data in the events.
static class PrintSetup
{
	/// <summary>
	/// Each call makes a new directory named with a GUID in "N" form (32 hex digits, no hyphens),
	/// so tests never read each other's projects or exports.
	/// </summary>
	public static string Dir()
	{
		string dir = Path.Combine(Path.GetTempPath(), "ll14-print-" + Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(dir);
		return dir;
	}

	// A project with a title text showing Report.Title and, for a list, a table whose data line shows the item fields.
	public static string Project(ListLabel ll, string dir, LlProject type)
	{
		// The extension follows the project type: .lst for a list and .lbl for anything else.
		string file = Path.Combine(dir, "report" + (type == LlProject.List ? ".lst" : ".lbl"));
		// The using disposes the DOM project after Save, before the file is printed or reopened.
		using (ListLabelDomCollectionProject project = new ListLabelDomCollectionProject(ll))
		{
			project.Create(type, file);
			ListLabelDomObjectText title = project.Objects.AddNewText();
			// PrintEventTests hides this object by the name "Title".
			title.Name = "Title";
			title.Paragraphs.AddNew().Contents = "Report.Title";
			if (type == LlProject.List)
			{
				ListLabelDomObjectReportContainer container = project.Objects.AddNewReportContainer();
				// The export shows this container as "Object Items", which PrintEventTests looks
				// for.
				container.Name = "Items";
				ListLabelDomTableLineData line = container.SubItems.AddNewTable().Lines.Data.AddNew();
				line.Fields.AddNewText().Contents = "Item.No";
				line.Fields.AddNewText().Contents = "Item.Name";
			}
			else
				project.Objects.AddNewText().Paragraphs.AddNew().Contents = "Label.Text";
			project.Save();
		}
		return file;
	}

	// Defines Report.Title on every page and `records` items as fields (or, for labels, one label per record).
	public static void Data(ListLabel ll, int records)
	{
		// record numbers the list fields and label numbers the labels; both start at 0 and count
		// up.
		int record = 0, label = 0;
		ll.DefineVariables += delegate(object sender, DefineElementsEventArgs e)
		{
			ll.Variables.Add("Report.Title", "Stock");
			// In design mode only the title is defined, and label stays untouched.
			if (e.IsDesignMode)
				return;
			// The prefix increment numbers labels from 1: with records 3 the calls give Label 1,
			// Label 2 and Label 3, and the third sets IsLastRecord.
			ll.Variables.Add("Label.Text", "Label " + ++label);
			e.IsLastRecord = label >= records;
		};
		ll.DefineFields += delegate(object sender, DefineElementsEventArgs e)
		{
			// Design mode shows Item.No as 0 and does not advance record; in a print, record 25 of
			// 25 sets IsLastRecord.
			ll.Fields.Add("Item.No", e.IsDesignMode ? 0 : ++record);
			ll.Fields.Add("Item.Name", "Item " + record);
			e.IsLastRecord = record >= records;
		};
	}

	public static void ExportTo(ListLabel ll, string dir, string file)
	{
		ll.ExportOptions.Add("Export.Target", "TXT");
		ll.ExportOptions.Add("Export.Path", dir);
		ll.ExportOptions.Add("Export.File", file);
	}

	public static string[] Pages(string output)
	{
		// Text before the first marker is dropped: "x--- Page 1 ---A--- Page 2 ---B" gives ["A",
		// "B"].
		return Regex.Split(File.ReadAllText(output), "--- Page \\d+ ---").Skip(1).ToArray();
	}

	public static void Print(ListLabel ll, LlProject type, string project, LlPrintMode mode)
	{
		// The last argument is the project's directory; the preview tests expect report.ll there.
		ll.Print(null, type, project, false, mode, LlBoxType.None, IntPtr.Zero, string.Empty, false, Path.GetDirectoryName(project));
	}
}

// A list printed to an export file: every record in order, page breaks repeat the record on the next page,
// the variables on every page, the export options decide the file.
public class PrintListTests
{
	[Fact]
	public void AListPrintsEveryRecordInOrderWithTheVariablesOnEveryPage()
	{
		string dir = PrintSetup.Dir();
		using (ListLabel ll = new ListLabel())
		{
			string project = PrintSetup.Project(ll, dir, LlProject.List);
			PrintSetup.Data(ll, 25);
			PrintSetup.ExportTo(ll, dir, "stock.txt");
			PrintSetup.Print(ll, LlProject.List, project, LlPrintMode.Export);

			string[] pages = PrintSetup.Pages(Path.Combine(dir, "stock.txt"));
			Assert.Equal(3, pages.Length);
			Assert.All(pages, page => Assert.Contains("Report.Title=Stock", page));
			// The backreference \1 accepts a line only when the name's number matches Item.No, so
			// the array lists each record once, in print order.
			int[] numbers = Regex.Matches(string.Join("", pages), "Item.No=(\\d+)\tItem.Name=Item \\1").Cast<Match>().Select(m => int.Parse(m.Groups[1].Value)).ToArray();
			Assert.Equal(Enumerable.Range(1, 25), numbers);
			// The second page starts with the title variable right after the marker's line break.
			Assert.StartsWith("\nReport.Title=Stock", pages[1]);
			Assert.Contains("Item.No=11\t", pages[1]);
			Assert.DoesNotContain("Item.No=11\t", pages[0]);
		}
	}
}

// Labels, one page each, and the copies option repeats each.
public class PrintLabelTests
{
	[Fact]
	public void LabelsPrintOnePageEachAndCopiesRepeatThem()
	{
		string dir = PrintSetup.Dir();
		using (ListLabel ll = new ListLabel())
		{
			string project = PrintSetup.Project(ll, dir, LlProject.Label);
			PrintSetup.Data(ll, 3);
			PrintSetup.ExportTo(ll, dir, "labels.txt");
			// With two copies each label page follows itself at once, 1,1,2,2,3,3, and the
			// sequence is not repeated as a whole.
			ll.DefinePrintOptions += delegate { ll.Core.LlPrintSetOption(LlPrintOption.Copies, 2); };
			PrintSetup.Print(ll, LlProject.Label, project, LlPrintMode.Export);

			string[] pages = PrintSetup.Pages(Path.Combine(dir, "labels.txt"));
			Assert.Equal(new[] { 1, 1, 2, 2, 3, 3 }, pages.Select(p => int.Parse(Regex.Match(p, "Label.Text=Label (\\d+)").Groups[1].Value)));
		}
	}
}

// Labels fill the cells of the project's layout, row by row, before a new page begins.
public class PrintLabelSheetTests
{
	[Fact]
	public void ALabelSheetOfTwoByThreePrintsSevenLabelsOnTwoPagesInTheirCells()
	{
		string dir = PrintSetup.Dir();
		using (ListLabel ll = new ListLabel())
		{
			string project = PrintSetup.Project(ll, dir, LlProject.Label);
			using (ListLabelDomCollectionProject dom = new ListLabelDomCollectionProject(ll))
			{
				dom.Open(LlProject.Label, project, LlDomFileMode.Open, LlDomAccessMode.ReadWrite);
				// XCount and YCount are strings: 2 columns by 3 rows give 6 cells a page, so 7
				// labels need 6 + 1 over two pages.
				dom.Layout.XCount = "2";
				dom.Layout.YCount = "3";
				dom.Save();
			}
			PrintSetup.Data(ll, 7);
			List<Rectangle> cells = new List<Rectangle>();
			// Only the pre-drawing call is recorded, so each label adds one rectangle, its cell.
			ll.DrawProject += delegate(object s, DrawProjectEventArgs e) { if (e.IsPreDrawing) cells.Add(e.ClipRectangle); };
			PrintSetup.ExportTo(ll, dir, "sheet.txt");
			PrintSetup.Print(ll, LlProject.Label, project, LlPrintMode.Export);

			string[] pages = PrintSetup.Pages(Path.Combine(dir, "sheet.txt"));
			Assert.Equal(new[] { 6, 1 }, pages.Select(p => Regex.Matches(p, "Label.Text=Label \\d").Count));
			Assert.Contains("Label.Text=Label 7", pages[1]);
			Assert.Equal(7, cells.Count);
			Assert.Equal(6, cells.Take(6).Distinct().Count());
			// The second label sits right of the first, so a row fills before the next row starts.
			Assert.Equal(cells[1].Left, cells[0].Right);
			Assert.Equal(cells[2].Top, cells[0].Bottom);
			// The seventh label takes the first cell again, on the new page.
			Assert.Equal(cells[0], cells[6]);
		}
	}
}

// Preview and printer destinations.
public class PrintDestinationTests
{
	[Fact]
	public void PreviewIsWrittenShownAndDeletedAndThePrinterGetsItsStandInFile()
	{
		string dir = PrintSetup.Dir();
		using (ListLabel ll = new ListLabel())
		{
			string project = PrintSetup.Project(ll, dir, LlProject.List);
			PrintSetup.Data(ll, 3);
			bool previewWritten = false;
			ll.DrawPage += delegate { previewWritten = true; };
			PrintSetup.Print(ll, LlProject.List, project, LlPrintMode.Preview);
			Assert.True(previewWritten);
			// After the preview is shown, no report.ll is left in the project directory.
			Assert.False(File.Exists(Path.Combine(dir, "report.ll")));
		}
		using (ListLabel ll = new ListLabel())
		{
			// This print reuses the report.lst written by the first block, so the blocks must run
			// in this order.
			string project = Path.Combine(dir, "report.lst");
			PrintSetup.Data(ll, 3);
			string device = null;
			// Both ref arguments start empty; device holds the name the print reports.
			ll.DefinePrintOptions += delegate { string port = string.Empty; device = string.Empty; ll.Core.LlPrintGetPrinterInfo(ref device, ref port); };
			PrintSetup.Print(ll, LlProject.List, project, LlPrintMode.Normal);
			Assert.Equal("List & Label stand-in printer", device);
		}
		// Read after both components are disposed, the printer file holds the second print's three
		// records.
		string printed = File.ReadAllText(Path.Combine(Path.GetTempPath(), "ll14-printer", "report.prn"));
		Assert.Contains("Item.No=3\tItem.Name=Item 3", printed);
	}
}

// A print to the printer: the host printer's device context is used, the device context events and the job's supervision
// come with that job's values.
public class PrintPrinterEventTests
{
	[Fact]
	public void APrintToThePrinterRaisesThePrinterEventsWithTheJobsValues()
	{
		string dir = PrintSetup.Dir();
		using (ListLabel ll = new ListLabel())
		using (Bitmap bitmap = new Bitmap(100, 100))
		using (Graphics host = Graphics.FromImage(bitmap))
		{
			string project = PrintSetup.Project(ll, dir, LlProject.List);
			PrintSetup.Data(ll, 15);
			ll.UseHostprinter = true;
			// The HDC is released only after Print, so it stays valid for the whole job.
			IntPtr dc = host.GetHdc();
			List<string> seen = new List<string>();
			List<int> ids = new List<int>();
			ll.HostPrinter += delegate(object s, HostPrinterEventArgs e)
			{
				// The first host call reports a DC other than dc; the handler then supplies dc and
				// answers 1, and every later event carries it.
				seen.Add("host " + e.Command + " " + (e.DC == dc));
				e.DC = dc;
				e.ResultValue = 1;
			};
			ll.ChangeDCPropertiesCreate += delegate(object s, ChangeDCPropertiesCreateEventArgs e) { seen.Add("create " + (e.DC == dc)); };
			ll.ChangeDCPropertiesDoc += delegate(object s, ChangeDCPropertiesDocEventArgs e) { seen.Add("doc " + (e.DC == dc)); };
			ll.ChangeDCPropertiesPage += delegate(object s, ChangeDCPropertiesPageEventArgs e) { seen.Add("page " + (e.DC == dc)); };
			ll.PrintJobInfo += delegate(object s, PrintJobInfoEventArgs e) { seen.Add("job " + e.Status + " " + e.Device); ids.Add(e.JobId); };
			PrintSetup.Print(ll, LlProject.List, project, LlPrintMode.Normal);
			host.ReleaseHdc(dc);

			string job = " List & Label stand-in printer";
			// The two page events show that 15 records fill two pages.
			Assert.Equal(new[] { "host 1 False", "create True", "doc True", "job 8" + job, "page True", "job 16" + job, "page True", "job 16" + job, "job 128" + job, "host 2 True" }, seen);
			// Every job event carries one id, greater than 0.
			Assert.Single(ids.Distinct());
			Assert.True(ids[0] > 0);
		}
	}
}

// Loading and saving a project report their progress over its objects.
public class ProjectMeterTests
{
	[Fact]
	public void LoadingAndSavingAProjectRaiseInfoMeter()
	{
		string dir = PrintSetup.Dir();
		using (ListLabel ll = new ListLabel())
		{
			List<string> meter = new List<string>();
			// Each entry is job:current/total; the handler is attached before Project runs, so its
			// save is counted too.
			ll.InfoMeter += delegate(object s, InfoMeterEventArgs e) { meter.Add(e.Job + ":" + e.Current + "/" + e.Total); };
			string project = PrintSetup.Project(ll, dir, LlProject.List);
			using (ListLabelDomCollectionProject dom = new ListLabelDomCollectionProject(ll))
				dom.Open(LlProject.List, project, LlDomFileMode.Open, LlDomAccessMode.ReadOnly);

			// n is the total of the first entry, and all four entries share it.
			string n = meter[0].Substring(meter[0].IndexOf('/') + 1);
			Assert.True(int.Parse(n) > 5);
			// The job 2 pair comes while Project runs, the job 1 pair while the project is opened.
			Assert.Equal(new[] { "2:0/" + n, "2:" + n + "/" + n, "1:0/" + n, "1:" + n + "/" + n }, meter);
		}
	}
}

// An expression of the project that names an undefined variable is reported as the print opens the project.
public class PrintExpressionErrorTests
{
	[Fact]
	public void AnUndefinedVariableRaisesExpressionErrorWithItsText()
	{
		string dir = PrintSetup.Dir();
		using (ListLabel ll = new ListLabel())
		{
			string project = PrintSetup.Project(ll, dir, LlProject.List);
			using (ListLabelDomCollectionProject dom = new ListLabelDomCollectionProject(ll))
			{
				dom.Open(LlProject.List, project, LlDomFileMode.Open, LlDomAccessMode.ReadWrite);
				// Data never defines Report.Missing, so this expression names an undefined
				// variable.
				dom.Objects.AddNewText().Paragraphs.AddNew().Contents = "Report.Missing + 1";
				dom.Save();
			}
			PrintSetup.Data(ll, 2);
			List<string> errors = new List<string>();
			ll.ExpressionError += delegate(object s, ExpressionErrorEventArgs e) { errors.Add(e.Error); };
			PrintSetup.ExportTo(ll, dir, "errors.txt");
			PrintSetup.Print(ll, LlProject.List, project, LlPrintMode.Export);

			// Two records give one error, not one per record.
			Assert.Single(errors);
			Assert.Contains("'Report.Missing'", errors[0]);
		}
	}
}

// DefinePrintOptions, NotifyProgress and ResetProjectState act as the code says; a missing project raises.
public class PrintFlowTests
{
	[Fact]
	public void ProgressAndResetProjectStateAndAMissingProject()
	{
		string dir = PrintSetup.Dir();
		using (ListLabel ll = new ListLabel())
		{
			string project = PrintSetup.Project(ll, dir, LlProject.List);
			PrintSetup.Data(ll, 4);
			int progress = 0;
			ll.NotifyProgress += delegate(object sender, NotifyProgressEventArgs e) { progress = Math.Max(progress, e.Percentage); };
			// This handler runs after the one from Data, so Item.No already holds the current
			// record; the reset at record 2 moves record 3 to a new page.
			ll.DefineFields += delegate(object sender, DefineElementsEventArgs e) { e.ProgressPercent = 50; e.ResetProjectState = !e.IsDesignMode && ll.Core.LlGetFieldContents("Item.No") == "2"; };
			PrintSetup.ExportTo(ll, dir, "reset.txt");
			PrintSetup.Print(ll, LlProject.List, project, LlPrintMode.Export);

			Assert.Equal(50, progress);
			string[] pages = PrintSetup.Pages(Path.Combine(dir, "reset.txt"));
			Assert.Equal(2, pages.Length);
			Assert.Contains("Item.No=2\t", pages[0]);
			Assert.Contains("Item.No=3\t", pages[1]);

			// The same component is reused; a project path with no file throws instead of
			// printing.
			Assert.Throws<LL_CfgNotFound_Exception>(() => PrintSetup.Print(ll, LlProject.List, Path.Combine(dir, "missing.lst"), LlPrintMode.Export));
		}
	}
}

// The print-time events carry the names, contents and a Graphics to draw on; HideObject hides the object.
public class PrintEventTests
{
	[Fact]
	public void EventsGetNamesContentsAndAGraphicsAndHideObjectHides()
	{
		string dir = PrintSetup.Dir();
		using (ListLabel ll = new ListLabel())
		{
			string project = PrintSetup.Project(ll, dir, LlProject.List);
			PrintSetup.Data(ll, 2);
			// Registers Report.Logo with contents "logo" and the static Draw overload that takes
			// DrawUserObjectEventArgs.
			ll.DefineVariables += delegate { ll.Variables.AddUserObject("Report.Logo", "logo", Draw); };
			ll.TableColoring = LlTableColoring.Program;
			string drawn = "";
			ll.DrawPage += delegate(object s, DrawPageEventArgs e) { Draw(e.Graphics, e.ClipRectangle); drawn += "P"; };
			ll.DrawObject += delegate(object s, DrawObjectEventArgs e)
			{
				Draw(e.Graphics, e.ClipRectangle);
				drawn += "O" + e.ObjectName;
				// Hiding Title drops "Object Title" from the export, while the event for it is
				// still counted.
				e.HideObject = e.ObjectName == "Title";
			};
			ll.DrawTableLine += delegate(object s, DrawTableLineEventArgs e) { Draw(e.Graphics, e.ClipRectangle); drawn += "L"; };
			ll.DrawTableField += delegate(object s, DrawTableFieldEventArgs e) { Draw(e.Graphics, e.ClipRectangle); drawn += "F"; };
			// userObjects is static, so it is emptied before the print that fills it.
			userObjects = "";
			PrintSetup.ExportTo(ll, dir, "events.txt");
			using (ListLabelDomCollectionProject dom = new ListLabelDomCollectionProject(ll))
			{
				dom.Open(LlProject.List, project, LlDomFileMode.Open, LlDomAccessMode.ReadWrite);
				// A drawing object whose source is Report.Logo makes the print call the
				// user-object callback.
				dom.Objects.AddNewDrawing().Source.Formula = "Report.Logo";
				dom.Save();
			}
			PrintSetup.Print(ll, LlProject.List, project, LlPrintMode.Export);

			Assert.Contains("OTitle", drawn);
			Assert.Contains("OItems", drawn);
			// With program coloring each of the two records yields a line event followed by one
			// field event for each of its two fields.
			Assert.Contains("LFFLFF", drawn);
			Assert.StartsWith("P", drawn);
			Assert.Equal("Report.Logo:logo;", userObjects);
			string output = File.ReadAllText(Path.Combine(dir, "events.txt"));
			Assert.DoesNotContain("Object Title", output);
			Assert.Contains("Object Items", output);
		}
	}

	/// <summary>
	/// Collects name:contents; for every user-object call.
	/// </summary>
	static string userObjects;

	static void Draw(object sender, DrawUserObjectEventArgs e)
	{
		Draw(e.Graphics, e.ClipRectangle);
		userObjects += e.Name + ":" + e.Contents + ";";
	}

	/// <summary>
	/// An outline and a 10 by 10 dot at the top-left corner leave visible ink in every area drawn.
	/// </summary>
	static void Draw(Graphics graphics, Rectangle rectangle)
	{
		graphics.DrawRectangle(Pens.Black, rectangle);
		graphics.FillEllipse(Brushes.Blue, rectangle.X, rectangle.Y, 10, 10);
	}
}
