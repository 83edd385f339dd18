/*
 * Tests for the DOM project API. Each test builds a project in a fresh temp file through
 * ListLabelDomCollectionProject and takes a text dump of everything reachable before saving. It
 * then reopens the file read-only through DomFiles.Read and compares that dump and a few chosen
 * values. Copies made with CopyFrom, and a project rebuilt from code that GenerateCode writes and
 * that is compiled in memory, are checked against their source the same way. LinksAndCell covers
 * what the dump cannot show, and the error tests check that engine error codes arrive as typed
 * exceptions and that open modes govern what may be created or saved.
 */
using System;
using System.CodeDom;
using System.CodeDom.Compiler;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using evrilix.ListLabel14;
using evrilix.ListLabel14.Dom;
using Microsoft.CSharp;
using Xunit;

// What the DOM tests share: a fresh project file, and a text of everything a calling program reads from a DOM object.
static class DomFiles
{
	public static string New(string name)
	{
		// The Guid in "N" format gives 32 hex digits with no hyphens, so tests running side by
		// side never share a file.
		string file = Path.Combine(Path.GetTempPath(), "ll14-dom-" + Guid.NewGuid().ToString("N") + "-" + name);
		// File.Delete does not throw for an absent path, so this just makes sure Create or
		// CreateNew starts with no file there.
		File.Delete(file);
		return file;
	}

	// Every public value, sub-object and collection item below the object, one "path=value" a line; properties the
	// engine does not have for the object are left out. The file name is left out, so that copies compare equal.
	public static string Dump(object item)
	{
		StringBuilder text = new StringBuilder();
		// The walk starts with an empty path, so every line the top-level properties write begins
		// with "." followed by the property name.
		Dump(item, "", text);
		return text.ToString();
	}

	/// <summary>
	/// Recursive step. For a DOM item of type ListLabelDomObjectText at path ".Objects[0]" whose
	/// Name is "Title", it writes ".Objects[0]:ListLabelDomObjectText" and then
	/// ".Objects[0].Name=Title" among its other properties.
	/// </summary>
	static void Dump(object value, string path, StringBuilder text)
	{
		// A collection writes no line of its own, only its items, each with its index in brackets,
		// so an empty collection adds nothing to the text.
		if (value is ListLabelDomCollectionBase)
		{
			int index = 0;
			foreach (object item in (IEnumerable)value)
				Dump(item, path + "[" + index++ + "]", text);
			return;
		}
		// Items show their runtime type after a colon, so a changed object kind changes the dump;
		// any other value is written with "=" and its ToString text.
		text.Append(path).Append(value is ListLabelDomItem ? ":" + value.GetType().Name : "=" + value).Append('\n');
		// Plain values are leaves; only DOM items have their properties walked.
		if (!(value is ListLabelDomItem))
			return;
		foreach (PropertyInfo property in value.GetType().GetProperties())
		{
			// Indexed properties are skipped because GetValue with no index arguments cannot read
			// them.
			if (property.GetIndexParameters().Length > 0 || property.Name == "FileName")
				continue;
			object sub;
			// Reflection wraps a throwing getter in TargetInvocationException. Only an inner
			// LLException is skipped; any other failure propagates and fails the test.
			try { sub = property.GetValue(value, null); }
			catch (TargetInvocationException e) when (e.InnerException is LLException) { continue; }
			// A null property writes no line, so null and absent look the same in the dump.
			if (sub != null)
				Dump(sub, path + "." + property.Name, text);
		}
	}

	// Opens the file read-only, hands the project to read, closes it.
	public static T Read<T>(ListLabel ll, string file, Func<ListLabelDomCollectionProject, T> read)
	{
		// The using block closes the project even when an assertion inside read throws; the result
		// is computed before the project is disposed.
		using (ListLabelDomCollectionProject project = new ListLabelDomCollectionProject(ll))
		{
			// Read-only access means a stray write in read cannot change the file, since saving is
			// refused in this mode.
			project.Open(LlProject.List, file, LlDomFileMode.Open, LlDomAccessMode.ReadOnly);
			return read(project);
		}
	}
}

// A new list project with page objects of every kind and their properties; the file gives them back.
public class DomPageObjectTests
{
	[Fact]
	public void PageObjectsAndTheirPropertiesComeBackFromTheFile()
	{
		string file = DomFiles.New("objects.lst");
		using (ListLabel ll = new ListLabel())
		{
			string written;
			using (ListLabelDomCollectionProject project = new ListLabelDomCollectionProject(ll))
			{
				// Create opens a new, empty list project bound to this ListLabel; the file is
				// written only at Save.
				project.Create(LlProject.List, file);
				ListLabelDomCollectionObjectBases objects = project.Objects;
				ListLabelDomObjectText text = objects.AddNewText();
				text.Name = "Title";
				text.Position.Left = "10000";
				text.Position.Width = "80000";
				text.Frame.Left.Visible = "True";
				text.Filling.Color = "LL.Color.Red";
				ListLabelDomParagraph paragraph = text.Paragraphs.AddNew();
				paragraph.Contents = "Customers.Name";
				paragraph.Font.FaceName = "Arial";
				paragraph.Font.Bold = "True";
				// The paragraph's formatter is viewed as a double formatter to set its decimal
				// count; the read-back casts it the same way to check it.
				new ListLabelDomPropertyOutputFormatterDouble(paragraph.OutputFormatter).CountOfDecimals = "2";
				text.Paragraphs.AddNew().Contents = "'Line 2'";
				// The font is set under GermanCulture, and the read-back still expects the size as
				// "10.5", so the stored size must not take the decimal comma of that culture.
				GermanCulture.Run(() => text.Paragraphs[1].Font.SetFont(new Font(FontFamily.GenericSansSerif, 10.5f, FontStyle.Bold)));
				objects.AddNewLine().Width = "500";
				ListLabelDomObjectRectangle rectangle = objects.AddNewRectangle();
				rectangle.Rounding = "20";
				rectangle.Filling.Alpha = "50";
				objects.AddNewEllipse().Circle = "True";
				objects.AddNewDrawing().Source.Formula = "'logo.png'";
				ListLabelDomObjectBarcode barcode = objects.AddNewBarcode();
				barcode.Source.Text = "4006381333931";
				barcode.Font.Size = "8";
				objects.AddNewRtf().Source.Text = "{\\rtf1 Hello}";
				objects.AddNewHtml().Contents = "<b>Hello</b>\n";
				objects.AddNewInputEdit().FieldName = "Comment";
				objects.AddNewInputCheckbox().FieldName = "Approved";
				objects.AddNewInputCombobox().Choices = "a|b";
				ListLabelDomObjectInputButton button = objects.AddNewInputButton();
				button.Text = "Send";
				((ListLabelDomPropertyInputButtonActionSendTo)button.Action).To = "orders@example.com";
				// The dump is taken before Save, so equality after reopening proves the file kept
				// every value, not just the ones checked below.
				written = DomFiles.Dump(project);
				project.Save();
			}

			DomFiles.Read(ll, file, project =>
			{
				Assert.Equal(written, DomFiles.Dump(project));
				// Page objects come back in insertion order; the prefix is cut so only the kind is
				// compared.
				Assert.Equal(new[] { "Text", "Line", "Rectangle", "Ellipse", "Drawing", "Barcode", "Rtf", "Html", "InputEdit", "InputCheckbox", "InputCombobox", "InputButton" },
					project.Objects.Cast<object>().Select(o => o.GetType().Name.Substring("ListLabelDomObject".Length)));
				// The indexer with a string finds an object by the Name set above.
				ListLabelDomObjectText text = (ListLabelDomObjectText)project.Objects["Title"];
				Assert.Equal("10000", text.Position.Left);
				Assert.Equal("Customers.Name", text.Paragraphs[0].Contents);
				Assert.Equal("10.5", text.Paragraphs[1].Font.Size);
				Assert.Equal("2", ((ListLabelDomPropertyOutputFormatterDouble)text.Paragraphs[0].OutputFormatter).CountOfDecimals);
				// Index 7 is the Html object in insertion order; its trailing newline must survive
				// the file.
				Assert.Equal("<b>Hello</b>\n", ((ListLabelDomObjectHtml)project.Objects[7]).Contents);
				// Index 11 is the button; its action still comes back as the send-to kind with the
				// address.
				Assert.Equal("orders@example.com", ((ListLabelDomPropertyInputButtonActionSendTo)((ListLabelDomObjectInputButton)project.Objects[11]).Action).To);
				return 0;
			});
		}
	}
}

// A report container with a table, charts of each engine type and a crosstab; the file gives them back.
public class DomReportContainerTests
{
	[Fact]
	public void TableChartsAndCrosstabComeBackFromTheFile()
	{
		string file = DomFiles.New("container.lst");
		// Every value of LlChartType is used, so an engine type that fails to store or load breaks
		// this test.
		LlChartType[] chartTypes = (LlChartType[])Enum.GetValues(typeof(LlChartType));
		using (ListLabel ll = new ListLabel())
		{
			string written;
			using (ListLabelDomCollectionProject project = new ListLabelDomCollectionProject(ll))
			{
				project.Create(LlProject.List, file);
				ListLabelDomObjectReportContainer container = project.Objects.AddNewReportContainer();
				ListLabelDomSubItemTable table = container.SubItems.AddNewTable();
				table.TableId = "Customers";
				table.Lines.Header.AddNew().Fields.AddNewText().Contents = "'Name'";
				ListLabelDomTableLineData data = table.Lines.Data.AddNew();
				data.Fields.AddNewText().Contents = "Customers.Name";
				data.Fields.AddNewBarcode().Contents = "Customers.Code";
				data.Fields.AddNewDrawing().Contents = "Customers.Logo";
				data.Fields.AddNewChart(LlChartType.LineSimple).Height = "20000";
				table.Lines.Footer.AddNew().Fields.AddNewText().Contents = "Count(Customers.Name)";
				// One chart sub-item per type, in enum order, each named after its type, so on
				// read-back items[1 + i] belongs to chartTypes[i].
				foreach (LlChartType type in chartTypes)
					container.SubItems.AddNewChart(type).Name = type.ToString();
				ListLabelDomSubItemCrosstab crosstab = container.SubItems.AddNewCrosstab();
				crosstab.Definition.Rows.Groupings.Add("Customers.Country");
				crosstab.Definition.Rows.Groupings.Add("Customers.City");
				crosstab.Definition.Columns.Groupings.Add("Year(Orders.Date)");
				// GroupLabel[1] belongs to the second row grouping, "Customers.City".
				crosstab.Definition.Rows.GroupLabel[1].Formula = "Customers.City";
				crosstab.Definition.Cells[1, 2].Formula = "Sum(Orders.Amount)";
				crosstab.Definition.Cells[0, 0].Formula = "Sum(Orders.Amount) + 0";
				// Past the range the groupings give, the cell indexer returns null instead of
				// throwing; here [2, 0] and [0, 3] are outside while [1, 2] is inside.
				Assert.Null(crosstab.Definition.Cells[2, 0]);
				Assert.Null(crosstab.Definition.Cells[0, 3]);
				// Constructing a chart with the page collection appends it there, next to the
				// report container, rather than inside it.
				new ListLabelDomObjectChart(LlChartType.Pie3D, project.Objects).Name = "Page chart";
				new ListLabelDomObjectCrosstab(project.Objects).Definition.Columns.Groupings.Add("Orders.Month");
				written = DomFiles.Dump(project);
				project.Save();
			}

			DomFiles.Read(ll, file, project =>
			{
				Assert.Equal(written, DomFiles.Dump(project));
				// Objects[0] is the report container; its sub-items are the table, then the
				// charts, then the crosstab.
				ListLabelDomCollectionSubItemBases items = ((ListLabelDomObjectReportContainer)project.Objects[0]).SubItems;
				ListLabelDomSubItemTable table = (ListLabelDomSubItemTable)items[0];
				Assert.Equal("Customers.Name", ((ListLabelDomTableFieldText)table.Lines.Data[0].Fields[0]).Contents);
				Assert.Equal(new[] { "Text", "Barcode", "Drawing", "Chart" }, table.Lines.Data[0].Fields.Cast<object>().Select(f => f.GetType().Name.Substring("ListLabelDomTableField".Length)));
				Assert.Equal("Count(Customers.Name)", ((ListLabelDomTableFieldText)table.Lines.Footer[0].Fields[0]).Contents);
				for (int i = 0; i < chartTypes.Length; i++)
					Assert.Equal("ListLabelDomPropertyChartEngine" + chartTypes[i], ((ListLabelDomSubItemChart)items[1 + i]).Definition.ChartEngine.GetType().Name);
				ListLabelDomPropertyCrosstabDefinition crosstab = ((ListLabelDomSubItemCrosstab)items[1 + chartTypes.Length]).Definition;
				Assert.Equal(new[] { "Customers.Country", "Customers.City" }, crosstab.Rows.Groupings.Cast<string>());
				// The test expects two row sum labels with the two row groupings.
				Assert.Equal(2, crosstab.Rows.SumLabel.Count);
				Assert.Equal("Customers.City", crosstab.Rows.GroupLabel[1].Formula);
				Assert.Equal("Sum(Orders.Amount)", crosstab.Cells[1, 2].Formula);
				// Page objects after the container: [1] the Pie3D chart, [2] the crosstab.
				Assert.IsType<ListLabelDomObjectCrosstab>(project.Objects[2]);
				return 0;
			});
		}
	}
}

// The project-level lists; removing items; CopyFrom between projects; GenerateCode.
public class DomProjectListTests
{
	// Fills every project-level list of an open project.
	static void FillLists(ListLabelDomCollectionProject project)
	{
		ListLabelDomSumVariable sum = project.SumVariables.AddNew();
		sum.Name = "Sum1";
		sum.Contents = "Orders.Amount";
		ListLabelDomUserVariable user = project.UserVariables.AddNew();
		user.Name = "User1";
		user.Contents = "Today()";
		// The constructor that takes the collection adds the parameter to it under this name.
		new ListLabelDomProjectParameter(project.Parameters, "Mail.To").Contents = "ada@example.com";
		new ListLabelDomProjectParameter(project.Parameters, "Mail.Subject").Contents = "Report";
		ListLabelDomLayer layer = new ListLabelDomLayer(project.Layers);
		layer.Name = "Even pages";
		layer.Condition = "Page() mod 2 = 0";
		new ListLabelDomLayer(project.Layers).Name = "Odd pages";
		new ListLabelDomRegion(project.Regions).Name = "First page";
		new ListLabelDomRegion(project.Regions).Condition = "Page() = 2";
		new ListLabelDomTemplate(project.Templates).FileName = "letter.lst";
		project.Formulas.Add("Orders.Amount * 2");
		project.Formulas.Add("Orders.Amount * 3");
		project.RulerGuides.Horizontal.AddNew().Position = 5000;
		project.RulerGuides.Vertical.AddNew().CatchRangePixels = 4;
		ListLabelDomObjectText text = project.Objects.AddNewText();
		text.Name = "On layer";
		// Layers[1] is "Odd pages" (layer Ids start at 1 in a new project), so the text sits on
		// the layer that survives the removal of "Even pages".
		text.LayerId = project.Layers[1].Id;
		text.Paragraphs.AddNew().Contents = "'Hello'";
		project.Objects.AddNewRectangle().Rounding = "10";
	}

	// Adds a save-as button, a text linked to a rectangle, designer objects on the page and in a table cell, a crosstab cell.
	static void FillObjects(ListLabelDomCollectionProject project)
	{
		// The new button's action is wrapped as a save-as action to set file name and format.
		ListLabelDomPropertyInputButtonActionSaveAs saveAs = new ListLabelDomPropertyInputButtonActionSaveAs(project.Objects.AddNewInputButton().Action);
		saveAs.Filename = "order.pdf";
		saveAs.Format = "PDF";
		ListLabelDomObjectRectangle frame = project.Objects.AddNewRectangle();
		// The link mode value is stored as the text's LinkMode and compared through LinksAndCell;
		// Dump does not show it.
		project.Objects.AddNewText().LinkTo(frame, 32 | 0x1000);
		// Constructing a designer object with the collection places it on the page under that
		// object name.
		new ListLabelDomDesignerObject("OLECONT", project.Objects);
		ListLabelDomObjectReportContainer container = project.Objects.AddNewReportContainer();
		container.SubItems.AddNewTable().Lines.Data.AddNew().Fields.AddNewDesignerObject("OLECONT").Height = "5000";
		ListLabelDomPropertyCrosstabDefinition crosstab = container.SubItems.AddNewCrosstab().Definition;
		crosstab.Rows.Groupings.Add("Customers.Country");
		crosstab.Columns.Groupings.Add("Year(Orders.Date)");
		crosstab.Cells[1, 1].Formula = "Sum(Orders.Amount)";
	}

	// What Dump does not show: the links between page objects (by position) and the crosstab cell of FillObjects.
	static string LinksAndCell(ListLabelDomCollectionProject project)
	{
		ListLabelDomCollectionObjectBases objects = project.Objects;
		StringBuilder text = new StringBuilder();
		// Every pair is tried: i links to j when j's ID equals i's LinkID. Indexes are written
		// instead of IDs, so projects whose IDs differ still compare equal.
		for (int i = 0; i < objects.Count; i++)
			for (int j = 0; j < objects.Count; j++)
				if (objects[j].GetProperty("ID") == objects[i].GetProperty("LinkID"))
					text.Append(i + "->" + j + ":" + objects[i].GetProperty("LinkMode") + ";");
		// This relies on FillObjects adding the report container last and on its table coming
		// before its crosstab, which is SubItems[1].
		ListLabelDomObjectReportContainer container = (ListLabelDomObjectReportContainer)objects[objects.Count - 1];
		return text + ((ListLabelDomSubItemCrosstab)container.SubItems[1]).Definition.Cells[1, 1].Formula;
	}

	[Fact]
	public void ListsAreEditedAndRemovedItemsAreGoneFromTheFile()
	{
		string file = DomFiles.New("lists.lst");
		using (ListLabel ll = new ListLabel())
		{
			string written;
			using (ListLabelDomCollectionProject project = new ListLabelDomCollectionProject(ll))
			{
				project.Create(LlProject.List, file);
				// A new project already holds one region, the standard one.
				Assert.Equal(1, project.Regions.Count);
				Assert.True(project.Regions[0].IsStandardRegion);
				FillLists(project);
				// Both layers come from FillLists, so a new project starts with no layers.
				Assert.Equal(new[] { 1, 2 }, project.Layers.Cast<ListLabelDomLayer>().Select(l => l.Id));
				project.Parameters.Remove(project.Parameters["Mail.To"]);
				project.Layers.Remove(project.Layers["Even pages"]);
				// This removes the standard region that Create made.
				project.Regions.RemoveAt(0);
				// Index 1 is the rectangle from FillLists, which leaves only the text on layer 2.
				project.Objects.RemoveAt(1);
				written = DomFiles.Dump(project);
				project.Save();
			}

			DomFiles.Read(ll, file, project =>
			{
				Assert.Equal(written, DomFiles.Dump(project));
				Assert.Equal("Mail.Subject", project.Parameters.Cast<ListLabelDomProjectParameter>().Single().Name);
				// Standard regions are mapped to null, so only custom conditions are compared.
				Assert.Equal(new[] { "Page() = 2", null }, project.Regions.Cast<ListLabelDomRegion>().Select(r => r.IsStandardRegion ? null : r.Condition));
				Assert.Equal(1, project.Objects.Count);
				Assert.Equal(2, project.Objects[0].LayerId);
				Assert.Equal("Odd pages", project.Layers.Cast<ListLabelDomLayer>().Single().Name);
				Assert.Equal("Today()", project.UserVariables["User1"].Contents);
				Assert.Equal(new[] { "Orders.Amount * 2", "Orders.Amount * 3" }, project.Formulas.Cast<string>());
				Assert.Equal(5000, project.RulerGuides.Horizontal[0].Position);
				return 0;
			});
			// The raw file is searched so that a removed parameter that was only hidden by the DOM
			// still fails the test.
			Assert.DoesNotContain("Mail.To", File.ReadAllText(file));
		}
	}

	[Fact]
	public void CopyFromCopiesAProjectAndSingleCollections()
	{
		string source = DomFiles.New("source.lst"), whole = DomFiles.New("whole.lst"), part = DomFiles.New("part.lst");
		using (ListLabel ll = new ListLabel())
		using (ListLabel ll2 = new ListLabel())
		using (ListLabelDomCollectionProject from = new ListLabelDomCollectionProject(ll))
		{
			from.Create(LlProject.List, source);
			FillLists(from);
			from.Objects.AddNewInputButton().Text = "Send";
			((ListLabelDomPropertyChartEnginePie2D)new ListLabelDomObjectChart(LlChartType.Pie2D, from.Objects).Definition.ChartEngine).YAxis.Title = "Amount";
			FillObjects(from);
			string expected = DomFiles.Dump(from);

			using (ListLabelDomCollectionProject to = new ListLabelDomCollectionProject(ll2))
			{
				to.Create(LlProject.List, whole);
				to.CopyFrom(from);
				Assert.Equal(expected, DomFiles.Dump(to));
				// Links and the crosstab cell are not in the dump, so they are compared
				// separately.
				Assert.Equal(LinksAndCell(from), LinksAndCell(to));
				to.Save();
			}
			// Dump is passed as the read function, so the saved copy is dumped straight from the
			// reopened file.
			Assert.Equal(expected, DomFiles.Read(ll2, whole, DomFiles.Dump));

			using (ListLabelDomCollectionProject to = new ListLabelDomCollectionProject(ll2))
			{
				to.Create(LlProject.List, part);
				ListLabelDomCollectionRegions regions = to.Regions;
				// Collection-level CopyFrom copies into the existing collection of an open
				// project.
				regions.CopyFrom(from.Regions);
				ListLabelDomCollectionObjectBases objects = to.Objects;
				objects.CopyFrom(from.Objects);
				Assert.Equal(DomFiles.Dump(from.Regions), DomFiles.Dump(regions));
				// Fetching Regions again from the project shows the copy is in the project itself,
				// not just in the local reference.
				Assert.Equal(DomFiles.Dump(from.Regions), DomFiles.Dump(to.Regions));
				Assert.Equal(DomFiles.Dump(from.Objects), DomFiles.Dump(objects));
			}
		}
	}

	[Fact]
	public void GenerateCodeWritesAMethodThatRebuildsTheProject()
	{
		string file = DomFiles.New("code.lst");
		using (ListLabel ll = new ListLabel())
		using (ListLabelDomCollectionProject project = new ListLabelDomCollectionProject(ll))
		{
			project.Create(LlProject.List, file);
			FillLists(project);
			((ListLabelDomPropertyChartEngineBar3DClustered)new ListLabelDomObjectChart(LlChartType.Bar3DClustered, project.Objects).Definition.ChartEngine).ColorMode = "1";
			FillObjects(project);
			CodeTypeDeclaration type = new CodeTypeDeclaration("Rebuild");
			// GenerateCode returns a method member named Build, which is placed in a generated
			// class so it can be emitted and compiled.
			type.Members.Add(project.GenerateCode("Build"));
			CodeNamespace space = new CodeNamespace("Generated");
			space.Types.Add(type);
			CodeCompileUnit unit = new CodeCompileUnit();
			unit.Namespaces.Add(space);
			StringWriter code = new StringWriter();
			CSharpCodeProvider provider = new CSharpCodeProvider();
			// The text is produced from the same compile unit that is compiled below.
			provider.GenerateCodeFromCompileUnit(unit, code, new CodeGeneratorOptions());
			Assert.Contains("new evrilix.ListLabel14.Dom.ListLabelDomObjectText(project.Objects)", code.ToString());
			Assert.Contains("project.Formulas.Add(\"Orders.Amount * 3\")", code.ToString());

			// The generated code names DOM types, so it needs the library's own assembly besides
			// System.dll.
			CompilerParameters options = new CompilerParameters(new[] { "System.dll", typeof(ListLabel).Assembly.Location });
			options.GenerateInMemory = true;
			CompilerResults result = provider.CompileAssemblyFromDom(options, unit);
			// Warnings are allowed; error messages are listed so that a failure shows what did not
			// compile.
			Assert.Empty(result.Errors.Cast<CompilerError>().Where(e => !e.IsWarning).Select(e => e.ToString()));

			using (ListLabel ll2 = new ListLabel())
			using (ListLabelDomCollectionProject rebuilt = new ListLabelDomCollectionProject(ll2))
			{
				rebuilt.Create(LlProject.List, DomFiles.New("rebuilt.lst"));
				// Build is invoked with a null target, so it runs as a static method and takes the
				// project to fill as its only argument.
				result.CompiledAssembly.GetType("Generated.Rebuild").GetMethod("Build").Invoke(null, new object[] { rebuilt });
				// Equal dumps and links show the generated code rebuilds everything the source
				// project holds.
				Assert.Equal(DomFiles.Dump(project), DomFiles.Dump(rebuilt));
				Assert.Equal(LinksAndCell(project), LinksAndCell(rebuilt));
			}
		}
	}

	[Fact]
	public void ObjectsReadFromTheFileAreFoundByNameAndCopied()
	{
		string file = DomFiles.New("reread.lst");
		using (ListLabel ll = new ListLabel())
		using (ListLabel ll2 = new ListLabel())
		using (ListLabelDomCollectionProject project = new ListLabelDomCollectionProject(ll))
		using (ListLabelDomCollectionProject copy = new ListLabelDomCollectionProject(ll2))
		{
			project.Create(LlProject.List, file);
			new ListLabelDomDesignerObject("OLECONT", project.Objects);
			// Two designer objects of the same kind, one renamed, check that the reopened file
			// tells them apart.
			new ListLabelDomDesignerObject("OLECONT", project.Objects).Name = "Ole";
			project.Objects.AddNewText().Name = "Total";
			project.Save();
			// Close lets the same wrapper open the saved file again.
			project.Close();

			project.Open(LlProject.List, file, LlDomFileMode.Open, LlDomAccessMode.ReadOnly);
			// Objects read back from the file are found by name and come back with their concrete
			// type.
			Assert.IsType<ListLabelDomObjectText>(project.Objects["Total"]);
			copy.Create(LlProject.List, DomFiles.New("copy.lst"));
			copy.CopyFrom(project);
			Assert.Equal(DomFiles.Dump(project), DomFiles.Dump(copy));
		}
	}
}

// The engine's errors arrive as the matching exceptions.
public class DomErrorTests
{
	[Fact]
	public void UnknownPropertyAndMissingFileRaiseTheEnginesErrors()
	{
		string file = DomFiles.New("missing.lst");
		using (ListLabel ll = new ListLabel())
		using (ListLabelDomCollectionProject project = new ListLabelDomCollectionProject(ll))
		{
			// Open mode refuses a missing file, and the engine's error code is kept on the
			// exception.
			LL_CfgNotFound_Exception missing = Assert.Throws<LL_CfgNotFound_Exception>(() => project.Open(LlProject.List, file, LlDomFileMode.Open, LlDomAccessMode.ReadWrite));
			Assert.Equal(LlConst.LL_ERR_CFGNOTFOUND, missing.ErrorCode);
			// A failed open leaves the project closed and creates no file.
			Assert.False(project.IsOpen);
			Assert.False(File.Exists(file));

			// OpenOrCreate on the same missing path succeeds and starts an empty project.
			project.Open(LlProject.List, file, LlDomFileMode.OpenOrCreate, LlDomAccessMode.ReadWrite);
			ListLabelDomObjectText text = project.Objects.AddNewText();
			// A list project has no Layout object, so asking for it raises the unknown-property
			// error.
			Assert.Throws<LL_UnknownProperty_Exception>(() => project.GetObject("Layout"));
			// A new text object gets the default name "Text" and an empty condition.
			Assert.Equal("Text", text.Name);
			Assert.Equal(string.Empty, text.Condition);
		}
	}

	[Fact]
	public void OpenModesDecideWhatMayBeCreatedAndSaved()
	{
		string file = DomFiles.New("modes.lst");
		using (ListLabel ll = new ListLabel())
		using (ListLabelDomCollectionProject project = new ListLabelDomCollectionProject(ll))
		{
			project.Open(LlProject.Label, file, LlDomFileMode.CreateNew, LlDomAccessMode.ReadWrite);
			// Label projects do have a Layout object.
			Assert.NotNull(project.Layout);
			project.Layout.XCount = "3";
			project.Save();
			project.Close();
			// CreateNew on an existing file fails with LL_ERR_CFGFOUND, surfaced as a plain
			// LLException.
			Assert.Equal(LlConst.LL_ERR_CFGFOUND, Assert.Throws<LLException>(() => project.Open(LlProject.Label, file, LlDomFileMode.CreateNew, LlDomAccessMode.ReadWrite)).ErrorCode);

			project.Open(LlProject.Label, file, LlDomFileMode.Open, LlDomAccessMode.ReadOnly);
			Assert.Equal("3", project.Layout.XCount);
			// Read-only access still lets a property change in memory, but Save then throws.
			project.Layout.XCount = "4";
			Assert.Throws<LL_InvalidOperation_Exception>(() => project.Save());
			project.Close();

			// Create on an existing file starts a fresh list project: no Layout and no objects
			// from the saved label.
			project.Create(LlProject.List, file);
			Assert.Null(project.Layout);
			Assert.Equal(0, project.Objects.Count);
		}
	}
}
