using System;
using System.Collections;
using System.Data;
using System.IO;
using System.Linq;
using evrilix.ListLabel14;
using evrilix.ListLabel14.Dom;
using Xunit;

// What the data-binding tests share: the data, a list project made through the DOM, and a bound print to an export file.
static class Bound
{
	public class Customer
	{
		public Customer(int no, string name) { No = no; Name = name; }
		public int No { get; set; }
		public string Name { get; set; }
		public string City { get; set; }
	}

	/// <summary>
	/// Bob's row is added without a City, so that column stays DBNull.
	/// </summary>
	public static DataTable Customers()
	{
		DataTable table = new DataTable("Customers");
		table.Columns.Add("No", typeof(int));
		table.Columns.Add("Name", typeof(string));
		table.Columns.Add("City", typeof(string));
		table.Rows.Add(1, "Ada", "Oslo");
		table.Rows.Add(2, "Bob");
		table.Rows.Add(3, "Cy", "Rome");
		return table;
	}

	// Customers and their Orders, related by CustomerOrders.
	public static DataSet Shop()
	{
		DataSet shop = new DataSet("Shop");
		DataTable customers = shop.Tables.Add("Customers");
		customers.Columns.Add("ID", typeof(int));
		customers.Columns.Add("Name", typeof(string));
		DataTable orders = shop.Tables.Add("Orders");
		orders.Columns.Add("ID", typeof(int));
		orders.Columns.Add("CustomerID", typeof(int));
		orders.Columns.Add("Item", typeof(string));
		customers.Rows.Add(1, "Ada");
		customers.Rows.Add(2, "Bob");
		customers.Rows.Add(3, "Cy");
		orders.Rows.Add(1, 1, "Cup");
		// Ada's second order, Pen, comes after Cy's order, so her child rows are not next to each
		// other. Pen is also inserted after Cup, so only a sort puts it first.
		orders.Rows.Add(2, 3, "Ink");
		orders.Rows.Add(3, 1, "Pen");
		// The tests expect this relation name to reach AutoDefineTableRelation and a project's
		// RelationId.
		shop.Relations.Add("CustomerOrders", customers.Columns["ID"], orders.Columns["CustomerID"]);
		return shop;
	}

	// A list project: a text showing `pageText`, and a report container filled by `tables`.
	public static string Project(string dir, string pageText, Action<ListLabelDomCollectionSubItemBases> tables)
	{
		// The GUID makes a new project file on every call. Print names its export file after the
		// project, so tests sharing one directory never read each other's output.
		string file = Path.Combine(dir, "bound" + Guid.NewGuid().ToString("N") + ".lst");
		using (ListLabel ll = new ListLabel())
		using (ListLabelDomCollectionProject project = new ListLabelDomCollectionProject(ll))
		{
			project.Create(LlProject.List, file);
			// The contents is a formula. A quoted string prints as a literal, as in
			// "'Thanks'=Thanks"; a field name prints as its value.
			project.Objects.AddNewText().Paragraphs.AddNew().Contents = pageText;
			// Tables are added before Save so they are written into the project file.
			tables(project.Objects.AddNewReportContainer().SubItems);
			project.Save();
		}
		return file;
	}

	// A table of the container naming its table (null: none), with a data line showing the fields.
	public static ListLabelDomSubItemTable Table(ListLabelDomCollectionSubItemBases items, string tableId, params string[] fields)
	{
		ListLabelDomSubItemTable table = items.AddNewTable();
		// With null, TableId stays unset. Callers pass null only for a source with a single table
		// or list.
		if (tableId != null)
			table.TableId = tableId;
		ListLabelDomTableLineData line = table.Lines.Data.AddNew();
		foreach (string field in fields)
			line.Fields.AddNewText().Contents = field;
		return table;
	}

	// Prints the bound data the way a calling program does; the lines of the output's pages.
	public static string[] Print(ListLabel ll, string project)
	{
		string dir = Path.GetDirectoryName(project), file = Path.GetFileNameWithoutExtension(project) + ".txt";
		ll.AutoDesignerFile = project;
		ll.AutoProjectType = LlProject.List;
		ll.AutoShowSelectFile = false;
		ll.AutoShowPrintOptions = false;
		ll.AutoDestination = LlPrintMode.Export;
		ll.AutoBoxType = LlBoxType.None;
		// Several tests print one ListLabel more than once, so the options are emptied before
		// PrintSetup.ExportTo sets the target again.
		ll.ExportOptions.Clear();
		PrintSetup.ExportTo(ll, dir, file);
		ll.Print();
		// Header lines before the first page, "Object " lines and the end-of-job line are dropped.
		// The result starts with "--- Page 1 ---", so printed[1] is the first record line.
		return File.ReadAllLines(Path.Combine(dir, file)).SkipWhile(l => !l.StartsWith("--- Page ")).Where(l => !l.StartsWith("Object ") && !l.StartsWith("--- End of job")).ToArray();
	}
}

// Bound to a DataTable, a DataView, an IDataReader or a list of objects, Print() prints every record as fields
// of a list project, Design() passes one record, and AutoDefineNewLine and AutoDefineNewPage fire.
public class DataBindingListTests
{
	[Fact]
	public void EachKindOfSourcePrintsEveryRecordInOrderAndDesignPassesOne()
	{
		string dir = PrintSetup.Dir();
		// The line carries both prefixes. Tables bind as "Customers." and objects as "Customer.",
		// and the fields of the other prefix print nothing.
		string project = Bound.Project(dir, "'Customers'", items => Bound.Table(items, null, "Customers.No", "Customers.Name", "Customer.No", "Customer.Name"));
		// These are factories, not sources: each use needs a new one, because a data reader can be
		// read only once.
		Func<object>[] sources =
		{
			() => Bound.Customers(), () => Bound.Customers().DefaultView, () => Bound.Customers().CreateDataReader(),
			() => new ArrayList { new Bound.Customer(1, "Ada"), new Bound.Customer(2, "Bob"), new Bound.Customer(3, "Cy") }
		};
		foreach (Func<object> source in sources)
		{
			// source() is called here only for the type test; the binding gets a separate
			// instance.
			string prefix = source() is ArrayList ? "Customer." : "Customers.";
			using (ListLabel ll = new ListLabel())
			{
				ll.SetDataBinding(source(), "Customers");
				ll.AutoDesignerFile = project;
				ll.AutoShowSelectFile = false;
				ll.Design();
				Assert.Equal("Ada", ll.Core.LlGetFieldContents(prefix + "Name"));

				int newLines = 0, newPages = 0;
				ll.AutoDefineNewLine += delegate { newLines++; };
				ll.AutoDefineNewPage += delegate { newPages++; };
				// This is a new instance, since the reader bound for Design cannot be read again.
				ll.DataSource = source();
				Assert.Equal(new[] { "--- Page 1 ---", prefix + "No=1\t" + prefix + "Name=Ada", prefix + "No=2\t" + prefix + "Name=Bob", prefix + "No=3\t" + prefix + "Name=Cy", "--- End of table ---" }, Bound.Print(ll, project));
				// The counts are lower bounds: at least one line per record (3) and one page.
				Assert.True(newLines >= 3 && newPages >= 1);
			}
		}
	}

	// A photo column of GIF bytes, or of bitmap bytes behind a 78-byte OLE header, reaches the engine as a bitmap.
	[Fact]
	public void PhotoBytesOfAGifOrABitmapArePassedAsBitmaps()
	{
		DataTable table = new DataTable("Customers");
		table.Columns.Add("Name", typeof(string));
		table.Columns.Add("Photo", typeof(byte[]));
		foreach (System.Drawing.Imaging.ImageFormat format in new[] { System.Drawing.Imaging.ImageFormat.Gif, System.Drawing.Imaging.ImageFormat.Bmp })
			using (System.Drawing.Bitmap image = new System.Drawing.Bitmap(4, 4))
			using (MemoryStream bytes = new MemoryStream())
			{
				// Only the bitmap gets the 78 zero bytes in front of it; the GIF bytes start at
				// offset 0.
				if (format == System.Drawing.Imaging.ImageFormat.Bmp)
					bytes.Write(new byte[78], 0, 78);
				image.Save(bytes, format);
				// The row's name is "Gif" or "Bmp", which the patterns below match.
				table.Rows.Add(format.ToString(), bytes.ToArray());
			}
		using (ListLabel ll = new ListLabel())
		{
			ll.SetDataBinding(table, "Customers");
			string[] printed = Bound.Print(ll, Bound.Project(PrintSetup.Dir(), "'Photos'", items => Bound.Table(items, null, "Customers.Name", "Customers.Photo")));
			Assert.Equal(LlFieldType.Drawing_hBitmap, ll.Core.LlGetFieldType("Customers.Photo"));
			// The photo prints as a nonzero number. Index 0 holds the page header.
			Assert.Matches("^Customers.Name=Gif\tCustomers.Photo=[1-9][0-9]*$", printed[1]);
			Assert.Matches("^Customers.Name=Bmp\tCustomers.Photo=[1-9][0-9]*$", printed[2]);
		}
	}
}

// Bound to a DataSet with a relation and a data member, the tables, relation and sort orders reach the engine
// (the events see them, a sort order renamed is the one the project chooses), the master table prints with its child rows.
public class DataBindingDataSetTests
{
	[Fact]
	public void TheMasterTablePrintsWithItsChildRowsInTheChosenSortOrder()
	{
		string dir = PrintSetup.Dir();
		string project = Bound.Project(dir, "'Shop'", items =>
		{
			ListLabelDomSubItemTable customers = Bound.Table(items, "Customers", "Customers.Name");
			// This SortOrderId is the name the AutoDefineTableSortOrder handler below gives to
			// "Item DESC".
			Bound.Table(customers.SubItems, "Orders", "Orders.Item").SortOrderId = "Item DESC, ID ASC";
			// The static table prints its one line after the Customers table ends.
			Bound.Table(items, "LLStaticTable", "'Thanks'");
		});
		using (ListLabel ll = new ListLabel())
		{
			string tables = "", relations = "";
			ll.AutoDefineTable += delegate(object s, AutoDefineDataItemEventArgs e) { tables += e.Name + ";"; };
			ll.AutoDefineTableRelation += delegate(object s, AutoDefineDataItemEventArgs e) { relations += e.Name + ";"; };
			// Without this rename the project's sort order is unknown. With it, Ada's orders print
			// Pen before Cup.
			ll.AutoDefineTableSortOrder += delegate(object s, AutoDefineDataItemEventArgs e) { if (e.Name == "Item DESC") e.Name = "Item DESC, ID ASC"; };
			ll.SetDataBinding(Bound.Shop(), "Customers");
			ll.AutoDesignerFile = project;
			ll.AutoShowSelectFile = false;
			ll.Design();
			// Design passes the first customer and her first order in insertion order, Cup, not in
			// sort order.
			Assert.Equal("Ada", ll.Core.LlGetFieldContents("Customers.Name"));
			Assert.Equal("Cup", ll.Core.LlGetFieldContents("Orders.Item"));

			// Bob has no orders, but his empty Orders table still ends. The extra end line closes
			// Customers before the static table.
			Assert.Equal(new[]
			{
				"--- Page 1 ---",
				"Customers.Name=Ada", "Orders.Item=Pen", "Orders.Item=Cup", "--- End of table ---",
				"Customers.Name=Bob", "--- End of table ---",
				"Customers.Name=Cy", "Orders.Item=Ink", "--- End of table ---",
				"--- End of table ---", "'Thanks'=Thanks", "--- End of table ---"
			}, Bound.Print(ll, project));
			// Distinct is needed because the handlers stay attached through Design and Print and
			// record each name more than once. LLStaticTable is not reported.
			Assert.Equal(new[] { "Customers", "Orders" }, tables.Split(';').Where(t => t.Length != 0).Distinct());
			Assert.Equal(new[] { "CustomerOrders" }, relations.Split(';').Where(r => r.Length != 0).Distinct());

			// the row filter of a DataViewManager printed before does not hold for a DataSet bound after it
			DataViewManager views = new DataViewManager(Bound.Shop());
			// This filter hides Pen, Ada's second order.
			views.DataViewSettings["Orders"].RowFilter = "Item = 'Cup'";
			ll.SetDataBinding(views, "Customers");
			Assert.DoesNotContain("Orders.Item=Pen", Bound.Print(ll, project));
			// Rebinding to a plain DataSet brings Pen back, so the earlier filter is not kept.
			ll.SetDataBinding(Bound.Shop(), "Customers");
			Assert.Contains("Orders.Item=Pen", Bound.Print(ll, project));
		}
	}
}

// An empty source raises LL_NoData_Exception; a table, relation or sort order that the project names and the
// data lacks (or that an AutoDefine event suppressed) raises the engine's error.
public class DataBindingErrorTests
{
	[Fact]
	public void AnEmptySourceAndATableOrRelationTheDataLacks()
	{
		string dir = PrintSetup.Dir();
		string list = Bound.Project(dir, "'List'", items => Bound.Table(items, null, "Customers.Name"));
		using (ListLabel ll = new ListLabel())
		{
			// Clone copies the columns but no rows, so the table is empty.
			ll.SetDataBinding(Bound.Customers().Clone(), "");
			Assert.Equal(0, Assert.Throws<LL_NoData_Exception>(() => Bound.Print(ll, list)).ErrorCode);
			ll.SetDataBinding(new ArrayList(), "");
			Assert.Throws<LL_NoData_Exception>(() => Bound.Print(ll, list));
		}

		// Shop has no table of that name.
		string invoices = Bound.Project(dir, "'Shop'", items => Bound.Table(items, "Invoices", "Invoices.No"));
		// Shop has no relation of that name.
		string missing = Bound.Project(dir, "'Shop'", items => Bound.Table(Bound.Table(items, "Customers", "Customers.Name").SubItems, "Orders", "Orders.Item").RelationId = "Missing");
		string sorted = Bound.Project(dir, "'Shop'", items => Bound.Table(items, "Customers", "Customers.Name").SortOrderId = "Name ASC");
		foreach (string project in new[] { invoices, missing })
			using (ListLabel ll = new ListLabel())
			{
				ll.SetDataBinding(Bound.Shop(), "Customers");
				Assert.Equal(-55, Assert.ThrowsAny<LLException>(() => Bound.Print(ll, project)).ErrorCode);
			}
		using (ListLabel ll = new ListLabel())
		{
			ll.SetDataBinding(Bound.Shop(), "Customers");
			// A suppressed sort order counts as one the data lacks.
			ll.AutoDefineTableSortOrder += delegate(object s, AutoDefineDataItemEventArgs e) { e.Suppress = e.Name == "Name ASC"; };
			Assert.Equal(LlConst.LL_ERR_UNKNOWNSORTORDER, Assert.ThrowsAny<LLException>(() => Bound.Print(ll, sorted)).ErrorCode);
			// The sort order handler stays attached. With the table suppressed as well, the
			// table's error is the one raised.
			ll.AutoDefineTable += delegate(object s, AutoDefineDataItemEventArgs e) { e.Suppress = e.Name == "Customers"; };
			Assert.Equal(-55, Assert.ThrowsAny<LLException>(() => Bound.Print(ll, sorted)).ErrorCode);
		}
	}
}

// The rules of data binding: AutoDefineField renames, retypes and suppresses fields (data rows and objects alike),
// and AsVariables prints one report per master record.
public class DataBindingRuleTests
{
	[Fact]
	public void AutoDefineFieldRenamesRetypesAndSuppresses()
	{
		string dir = PrintSetup.Dir();
		string project = Bound.Project(dir, "'List'", items => Bound.Table(items, null, "Customers.No", "Customers.Label", "Customers.City", "Customer.No", "Customer.Label", "Customer.City"));
		foreach (object source in new object[] { Bound.Customers(), new[] { new Bound.Customer(1, "Ada"), new Bound.Customer(2, "Bob") } })
			using (ListLabel ll = new ListLabel())
			{
				ll.AutoDefineField += delegate(object s, AutoDefineElementEventArgs e)
				{
					// The rename runs first, so the retype and suppress tests below see the new
					// name.
					e.Name = e.Name.Replace("Name", "Label");
					e.FieldType = e.Name.EndsWith("No") ? LlFieldType.Text : e.FieldType;
					// The project's City fields then print nothing, and the engine no longer knows
					// the field.
					e.Suppress = e.Name.EndsWith("City");
				};
				ll.SetDataBinding(source, "");
				string p = source is DataTable ? "Customers." : "Customer.";
				// Only the first two records are compared; the table's third row, Cy, is not.
				Assert.Equal(new[] { p + "No=1\t" + p + "Label=Ada", p + "No=2\t" + p + "Label=Bob" }, Bound.Print(ll, project).Skip(1).Take(2));
				Assert.Equal(LlFieldType.Text, ll.Core.LlGetFieldType(p + "No"));
				Assert.Equal(LlConst.LL_ERR_UNKNOWNFIELD, Assert.ThrowsAny<LLException>(() => ll.Core.LlGetFieldContents(p + "City")).ErrorCode);
			}
	}

	[Fact]
	public void AsVariablesPrintsOneReportPerMasterRecord()
	{
		string dir = PrintSetup.Dir();
		// Each master record fills the page text, so the formula uses Customers variables, not
		// fields.
		string project = Bound.Project(dir, "Customers.ID + Customers.Name", items => Bound.Table(items, "Orders", "Orders.Item"));
		using (ListLabel ll = new ListLabel())
		{
			ll.AutoMasterMode = LlAutoMasterMode.AsVariables;
			// With ID suppressed, only Customers.Name shows in each report's text line.
			ll.AutoDefineVariable += delegate(object s, AutoDefineElementEventArgs e) { e.Suppress = e.Name == "Customers.ID"; };
			ll.SetDataBinding(Bound.Shop(), "Customers");
			// Each customer starts its own report at page 1. Bob's Orders table is empty.
			Assert.Equal(new[]
			{
				"--- Page 1 ---", "Customers.Name=Ada", "Orders.Item=Cup", "Orders.Item=Pen", "--- End of table ---",
				"--- Page 1 ---", "Customers.Name=Bob", "--- End of table ---",
				"--- Page 1 ---", "Customers.Name=Cy", "Orders.Item=Ink", "--- End of table ---"
			}, Bound.Print(ll, project));

			// A cloned DataSet has no customers, so there is no master record to print.
			ll.SetDataBinding(Bound.Shop().Clone(), "Customers");
			Assert.Throws<LL_NoData_Exception>(() => Bound.Print(ll, project));
		}

		// a single table prints each record once (its page shows the first as variables)
		project = Bound.Project(dir, "'Customers'", items => Bound.Table(items, null, "Customers.Name"));
		using (ListLabel ll = new ListLabel())
		{
			int pages = 0;
			// Throwing after 10 pages makes a print that does not end fail the test instead of
			// hanging it.
			ll.AutoDefineNewPage += delegate { if (++pages > 10) throw new InvalidOperationException("the print does not end"); };
			ll.AutoMasterMode = LlAutoMasterMode.AsVariables;
			ll.SetDataBinding(Bound.Customers(), "Customers");
			Assert.Equal(new[] { "--- Page 1 ---", "Customers.Name=Ada", "Customers.Name=Ada", "Customers.Name=Bob", "Customers.Name=Cy", "--- End of table ---" }, Bound.Print(ll, project));
		}
	}
}
