/*
 * Builds a list project with a title text and a two-column table in a temp folder, then prints
 * three customers from the in-memory array to a text export and echoes the file. The project's
 * using block saves and closes it before Print reads the file. The DefineFields handler shares the
 * record counter with Main and marks the last record.
 */
using System;
using System.IO;
using evrilix.ListLabel14;
using evrilix.ListLabel14.Dom;

// A calling program: creates the component, sets options, defines variables and fields, makes a list project
// through the DOM and prints the list from its own data to an export file.
class Program
{
	static readonly string[] Customers = { "Ada Lovelace", "Charles Babbage", "Grace Hopper" };

	static void Main()
	{
		string dir = Path.Combine(Path.GetTempPath(), "ll14-example");
		Directory.CreateDirectory(dir);
		string projectFile = Path.Combine(dir, "customers.lst");

		using (ListLabel ll = new ListLabel(LlLanguage.English))
		{
			ll.AutoMultipage = false;
			ll.Unit = LlUnits.Millimeter_1_100;
			Console.WriteLine("Engine job {0}, unit {1}", ll.Core.Handle, ll.Unit);

			using (ListLabelDomCollectionProject project = new ListLabelDomCollectionProject(ll))
			{
				project.Create(LlProject.List, projectFile);
				project.Objects.AddNewText().Paragraphs.AddNew().Contents = "Report.Title";
				ListLabelDomTableLineData line = project.Objects.AddNewReportContainer().SubItems.AddNewTable().Lines.Data.AddNew();
				line.Fields.AddNewText().Contents = "Customer.Name";
				line.Fields.AddNewText().Contents = "Customer.Orders";
				project.Save();
			}

			int record = 0;
			ll.DefineVariables += delegate { ll.Variables.Add("Report.Title", "Customers"); };
			ll.DefineFields += delegate(object sender, DefineElementsEventArgs e)
			{
				// In design mode the first customer stands in without advancing the counter, while
				// printing takes indexes 0, 1, 2.
				int index = e.IsDesignMode ? 0 : record++;
				ll.Fields.Add("Customer.Name", Customers[index]);
				ll.Fields.Add("Customer.Orders", index + 1);
				// After the third record the counter is 3, equal to Customers.Length, which ends
				// the list.
				e.IsLastRecord = record >= Customers.Length;
			};

			ll.ExportOptions.Add("Export.Target", "TXT");
			ll.ExportOptions.Add("Export.Path", dir);
			ll.ExportOptions.Add("Export.File", "customers.txt");
			// Export mode writes to the TXT target, path and file set above.
			ll.Print(null, LlProject.List, projectFile, false, LlPrintMode.Export, LlBoxType.None, IntPtr.Zero, string.Empty, false, dir);
		}

		string output = Path.Combine(dir, "customers.txt");
		Console.WriteLine("Printed to {0}:", output);
		Console.Write(File.ReadAllText(output));
	}
}
