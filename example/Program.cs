using System;
using evrilix.ListLabel14;

// A calling program: creates the component, sets options, and defines variables and fields.
class Program
{
	static void Main()
	{
		using (ListLabel ll = new ListLabel(LlLanguage.English))
		{
			ll.AutoMultipage = false;
			ll.Unit = LlUnits.Millimeter_1_100;
			ll.LicensingInfo = "example";

			ll.Variables.Add("Report.Title", "Customers");
			ll.Variables.Add("Report.Date", new DateTime(2026, 12, 10));
			ll.Fields.Add("Customer.Name", "Ada Lovelace");
			ll.Fields.Add("Customer.Orders", 3);

			Console.WriteLine("Engine job {0}", ll.Core.Handle);
			Console.WriteLine("Unit: {0}, AutoMultipage: {1}", ll.Unit, ll.AutoMultipage);
			Console.WriteLine("Report.Title = {0}", ll.Core.LlGetVariableContents("Report.Title"));
			Console.WriteLine("Customer.Orders = {0} ({1})", ll.Core.LlGetFieldContents("Customer.Orders"), ll.Core.LlGetFieldType("Customer.Orders"));
		}
	}
}
