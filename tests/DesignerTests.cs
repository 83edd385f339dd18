using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Threading;
using evrilix.ListLabel14;
using evrilix.ListLabel14.Dom;
using Xunit;

// What the designer tests share.
static class DesignerSetup
{
	public static string NewFile(string name)
	{
		// The GUID keeps names unique, and the delete ensures the file is absent. File.Delete does
		// not throw for a missing file. Tests need the file absent for FileAlsoNew and for "save …
		// False".
		string file = Path.Combine(Path.GetTempPath(), "ll14-dsg-" + Guid.NewGuid().ToString("N") + "-" + name);
		File.Delete(file);
		return file;
	}

	// A designer object as a calling program adds it: name, description, icon and its properties.
	public static DesignerObject Stamp(ListLabel ll)
	{
		DesignerObject stamp = new DesignerObject();
		stamp.ObjectName = "Stamp";
		stamp.Description = "A rubber stamp";
		stamp.Icon = new Icon(SystemIcons.Information, 16, 16);
		// "PAID" is the value the print tests expect the saved project to return.
		stamp.ObjectProperties["Text"] = "PAID";
		ll.DesignerObjects.Add(stamp);
		return stamp;
	}
}

// Design() unbound defines the data in design mode, creates the project, sends ProjectLoaded and SaveFilename,
// and asks the state of the designer actions it offers, not of a prohibited one; LastDesignerFile names the project.
public class DesignerUnboundTests
{
	[Fact]
	public void DesignCreatesTheProjectAndOffersTheActionsNotProhibited()
	{
		string file = DesignerSetup.NewFile("new.lst");
		List<string> seen = new List<string>();
		using (ListLabel ll = new ListLabel())
		{
			ll.DefineVariables += delegate(object sender, DefineElementsEventArgs e) { seen.Add("variables " + e.IsDesignMode); ll.Variables.Add("Customer.Name", "Ann"); };
			ll.DefineFields += delegate(object sender, DefineElementsEventArgs e) { seen.Add("fields " + e.IsDesignMode); ll.Fields.Add("Order.Total", "12"); };
			// File.Exists is recorded because SaveFilename arrives before the file is written, as
			// the assert below shows.
			ll.SaveFilename += delegate(object sender, SaveFilenameEventArgs e) { seen.Add("save " + e.FileName + " " + File.Exists(file)); };
			ll.DesignerWorkspace.ProhibitedFunctions.Add("Now");
			ll.DesignerWorkspace.ReadOnlyObjects.Add("Title");
			foreach (string text in new[] { "Send", "Mail" })
			{
				DesignerAction action = new DesignerAction();
				action.MenuText = text;
				// Only "Send" is expected to report a state, because the other action's menu ID is
				// prohibited below.
				action.GetActionState += delegate(object sender, GetActionStateEventArgs e) { seen.Add("state " + ((DesignerAction)sender).MenuText); };
				ll.DesignerActions.Add(action);
			}
			ll.Core.LlDesignerProhibitAction(10101);	// the menu ID the second action gets
			ll.ProjectLoaded += delegate(object sender, EventArgs e) { seen.Add("loaded"); };

			ll.Design(LlProject.List | LlProject.FileAlsoNew, file);

			Assert.Equal(new[] { "variables True", "fields True", "loaded", "state Send", "save " + file + " False" }, seen);
			Assert.Equal("2", DomFiles.Read(ll, file, project => project.GetProperty("ProjectType")));

			// the file exists now: the designer opens it
			seen.Clear();
			// Without FileAlsoNew the file must already exist. Only the first three events are
			// compared.
			ll.Design(LlProject.List, file);
			Assert.Equal(new[] { "variables True", "fields True", "loaded" }, seen.GetRange(0, 3));
		}
	}

	[Fact]
	public void LastDesignerFileIsTheFileOfTheLastDesignerCall()
	{
		string first = DesignerSetup.NewFile("first.lst"), second = DesignerSetup.NewFile("second.lst");
		using (ListLabel ll = new ListLabel())
		{
			// Removing this key makes LastDesignerFile start empty; the false argument keeps a
			// missing key from throwing.
			Microsoft.Win32.Registry.CurrentUser.DeleteSubKeyTree("Software\\evrilix\\CMBTLL\\" + System.Diagnostics.Process.GetCurrentProcess().ProcessName, false);
			Assert.Equal("", ll.LastDesignerFile);
			ll.Design(LlProject.List, first);
			Assert.Equal(first, ll.LastDesignerFile);
			ll.Design(LlProject.Label, second);
			Assert.Equal(second, ll.LastDesignerFile);
		}
	}
}

// Design() bound to data passes the data structure, and the designer's preview job prints the bound
// data into the designer-preview file through ListLabelPrintWorker, on its own thread and engine job; bound to a
// DataSet, it creates a project for a file that is not there yet in either master mode.
public class DesignerBoundTests
{
	[Fact]
	public void TheDesignersPreviewPrintsTheBoundDataOnAWorkerThread()
	{
		string file = DesignerSetup.NewFile("bound.lst");
		// The preview file sits in the temp folder, named after the project. It is deleted first
		// so the asserts read only this run's output.
		string preview = Path.Combine(Path.GetTempPath(), Path.GetFileNameWithoutExtension(file) + ".ll");
		File.Delete(preview);
		DataTable items = new DataTable("Items");
		items.Columns.Add("No", typeof(int));
		items.Columns.Add("Name", typeof(string));
		items.Rows.Add(1, "Apple");
		items.Rows.Add(2, "Pear");
		List<LlDesignerPrintJob> functions = new List<LlDesignerPrintJob>();
		List<string> lines = new List<string>(), originals = new List<string>();
		using (ListLabel ll = new ListLabel())
		{
			// These are kept so the line handler can tell whether the preview prints on another
			// thread and engine job.
			int mainThread = Thread.CurrentThread.ManagedThreadId, mainJob = ll.Core.Handle;
			ll.SetDataBinding(items);
			ll.AutoShowSelectFile = false;
			ll.DesignerPrintJob += delegate(object sender, DesignerPrintJobEventArgs e)
			{
				functions.Add(e.Function);
				originals.Add(e.OriginalProjectFileName);
			};
			ll.AutoDefineNewLine += delegate(object sender, AutoDefineNewLineEventArgs e)
			{
				// Design-mode calls are skipped. Each of the two rows should then log "True True".
				if (!e.IsDesignMode)
					lines.Add((Thread.CurrentThread.ManagedThreadId != mainThread) + " " + (ll.Core.Handle != mainJob));
			};

			ll.Design(LlProject.List | LlProject.FileAlsoNew, file);

			Assert.True(File.Exists(file));
			Assert.Equal(LlDesignerPrintJob.StartPreview, functions[0]);
			Assert.Equal(LlDesignerPrintJob.FinalizePreview, functions[functions.Count - 1]);
			Assert.Contains(LlDesignerPrintJob.GetPreviewJobState, functions);
			Assert.All(originals, original => Assert.Equal(file, original));
			Assert.Equal(new[] { "True True", "True True" }, lines);
			string printed = File.ReadAllText(preview);
			Assert.Contains("Destination: Preview", printed);
			Assert.Contains("Items.Name=Apple", printed);
			Assert.Contains("Items.Name=Pear", printed);
			Assert.Contains("--- End of job", printed);
		}
	}

	[Theory]
	[InlineData(LlAutoMasterMode.AsFields)]
	[InlineData(LlAutoMasterMode.AsVariables)]
	public void DesignBoundToADataSetCreatesANewProject(LlAutoMasterMode mode)
	{
		string file = DesignerSetup.NewFile("shop.lst");
		List<string> seen = new List<string>();
		using (ListLabel ll = new ListLabel())
		{
			ll.ProjectLoaded += delegate(object sender, EventArgs e) { seen.Add("loaded"); };
			ll.SaveFilename += delegate(object sender, SaveFilenameEventArgs e) { seen.Add("save " + e.FileName); };
			ll.AutoMasterMode = mode;
			ll.SetDataBinding(Bound.Shop(), "Customers");
			ll.AutoDesignerFile = file;
			ll.AutoShowSelectFile = false;

			ll.Design();

			Assert.Equal(new[] { "loaded", "save " + file }, seen);
			Assert.True(File.Exists(file));
		}
	}

	// Without the designer's preview, the program's preview control stays assigned.
	[Fact]
	public void DesignWithoutTheDesignersPreviewKeepsThePreviewControl()
	{
		using (ListLabel ll = new ListLabel())
		using (ListLabelPreviewControl control = new ListLabelPreviewControl())
		{
			ll.SetDataBinding(Bound.Shop(), "Customers");
			ll.AutoDesignerFile = DesignerSetup.NewFile("kept.lst");
			ll.AutoShowSelectFile = false;
			ll.AutoDesignerPreview = false;
			ll.PreviewControl = control;

			ll.Design();

			Assert.Same(control, ll.PreviewControl);
		}
	}
}

// Printing a project that holds the object draws it through DrawDesignerObject, and its properties
// round-trip through the engine's stream: the designer stores them in the project, the print gives them back.
public class DesignerObjectPrintTests
{
	[Fact]
	public void PrintingDrawsTheObjectWithThePropertiesTheProjectHolds()
	{
		string dir = PrintSetup.Dir(), file = Path.Combine(dir, "stamped.lst");
		using (ListLabel ll = new ListLabel())
		{
			StampedProject(ll, file);
			DesignerObject stamp = DesignerSetup.Stamp(ll);
			ll.Design(LlProject.List, file);		// the designer saves the object's parameters
			// This is changed after design, so the print must show the saved "PAID", not the live
			// value.
			stamp.ObjectProperties["Text"] = "changed after design";

			List<string> drawn = new List<string>();
			stamp.DrawDesignerObject += delegate(object sender, DrawDesignerObjectEventArgs e)
			{
				e.Graphics.FillRectangle(Brushes.Red, e.ClipRectangle);
				// The last part compares the sender with stamp; True means the print passes its
				// own instance, not stamp.
				drawn.Add(((DesignerObject)sender).ObjectProperties["Text"] + " " + e.ClipRectangle + " " + (sender != stamp));
			};
			PrintSetup.Data(ll, 1);
			PrintSetup.ExportTo(ll, dir, "stamped.txt");
			PrintSetup.Print(ll, LlProject.List, file, LlPrintMode.Export);

			// The rectangle equals the position StampedProject gives the object.
			Assert.Equal(new[] { "PAID " + new Rectangle(100, 200, 300, 150) + " True" }, drawn);
			// The export lists the object, although Print drops such lines.
			Assert.Contains("Object ", File.ReadAllText(Path.Combine(dir, "stamped.txt")));

			// parameters holding an object of a reference type other than the dictionary are not read back
			file = Path.Combine(dir, "foldered.lst");
			StampedProject(ll, file);
			stamp.ObjectProperties["Folder"] = new DirectoryInfo(dir);
			ll.Design(LlProject.List, file);
			stamp.ObjectProperties["Text"] = "VOID";
			// The handler from the first print is still attached.
			drawn.Clear();
			PrintSetup.Print(ll, LlProject.List, file, LlPrintMode.Export);
			// "VOID" means the print drew from the live properties, not from the ones the designer
			// saved.
			Assert.Equal(new[] { "VOID " + new Rectangle(100, 200, 300, 150) + " True" }, drawn);
		}
	}

	static void StampedProject(ListLabel ll, string file)
	{
		using (ListLabelDomCollectionProject project = new ListLabelDomCollectionProject(ll))
		{
			project.Create(LlProject.List, file);
			ListLabelDomDesignerObject placed = new ListLabelDomDesignerObject("Stamp", project.Objects);
			placed.Position.Left = "100";
			placed.Position.Top = "200";
			placed.Position.Width = "300";
			placed.Position.Height = "150";
			project.Save();
		}
	}

	// A table line holding the object: the designer keeps its parameters, each printed line draws it in its cell.
	[Fact]
	public void AnObjectInATableCellIsDrawnOnEveryPrintedLine()
	{
		string dir = PrintSetup.Dir(), file = Path.Combine(dir, "cells.lst");
		using (ListLabel ll = new ListLabel())
		{
			using (ListLabelDomCollectionProject project = new ListLabelDomCollectionProject(ll))
			{
				project.Create(LlProject.List, file);
				ListLabelDomTableLineData line = project.Objects.AddNewReportContainer().SubItems.AddNewTable().Lines.Data.AddNew();
				line.Fields.AddNewText().Contents = "Item.No";
				line.Fields.AddNewDesignerObject("Stamp");
				project.Save();
			}
			DesignerObject stamp = DesignerSetup.Stamp(ll);
			ll.Design(LlProject.List, file);
			stamp.ObjectProperties["Text"] = "changed after design";

			List<Rectangle> cells = new List<Rectangle>();
			string texts = "";
			stamp.DrawDesignerObject += delegate(object sender, DrawDesignerObjectEventArgs e)
			{
				texts += ((DesignerObject)sender).ObjectProperties["Text"] + ";";
				cells.Add(e.ClipRectangle);
			};
			// Three records give three lines, so the object is drawn three times.
			PrintSetup.Data(ll, 3);
			PrintSetup.ExportTo(ll, dir, "cells.txt");
			PrintSetup.Print(ll, LlProject.List, file, LlPrintMode.Export);

			Assert.Equal("PAID;PAID;PAID;", texts);
			// Each line's cell starts where the previous one ends, in the same column.
			Assert.Equal(cells[0].Bottom, cells[1].Top);
			Assert.Equal(cells[0].Left, cells[2].Left);
		}
	}
}
