namespace evrilix.ListLabel14.Design
{
	using System;
	using System.Collections;
	using System.ComponentModel;
	using System.ComponentModel.Design;
	using System.Drawing.Design;
	using System.Windows.Forms;
	using System.Windows.Forms.Design;

	/// <summary>
	/// Design-time support of the ListLabel component.
	/// </summary>
	public class ListLabelDesigner : ComponentDesigner
	{
	}

	/// <summary>
	/// Picks a value of a property from a drop-down list of the values that fit it.
	/// </summary>
	public abstract class ListLabelDropDownEditor : UITypeEditor
	{
		protected abstract ICollection GetValues(ITypeDescriptorContext context);

		public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
		{
			return UITypeEditorEditStyle.DropDown;
		}

		/// <summary>
		/// Without an editor service, for example with a null provider, the value is returned
		/// unchanged and no list is shown.
		/// </summary>
		public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
		{
			IWindowsFormsEditorService service = provider == null ? null : (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));
			if (service == null)
				return value;

			using (ListBox list = new ListBox())
			{
				foreach (object item in GetValues(context))
					list.Items.Add(item);
				// Preselects the current value. If the value is not among the items, nothing is
				// selected.
				list.SelectedItem = value;
				// A click closes the drop-down. DropDownControl blocks until the drop-down is
				// closed.
				list.Click += delegate { service.CloseDropDown(); };
				service.DropDownControl(list);

				// If the drop-down is closed with nothing selected, the old value is kept.
				return list.SelectedItem != null ? list.SelectedItem : value;
			}
		}

		/// <summary>
		/// The components of the designed container that are of one of the given types.
		/// </summary>
		protected static ICollection ComponentsOf(ITypeDescriptorContext context, params Type[] types)
		{
			// A null context or container gives an empty list. The break adds a component at most
			// once, even when it matches several of the types.
			ArrayList result = new ArrayList();
			if (context != null && context.Container != null)
				foreach (IComponent component in context.Container.Components)
					foreach (Type type in types)
						if (type.IsInstanceOfType(component))
						{
							result.Add(component);
							break;
						}
			return result;
		}
	}

	/// <summary>
	/// Picks the data source of a ListLabel component among the data components of the form.
	/// </summary>
	public class DataSourceEditor : ListLabelDropDownEditor
	{
		protected override ICollection GetValues(ITypeDescriptorContext context)
		{
			return ComponentsOf(context, typeof(System.Data.DataSet), typeof(System.Data.DataTable), typeof(System.Data.DataView), typeof(System.Data.DataViewManager), typeof(IListSource));
		}
	}

	/// <summary>
	/// Picks the data member of a ListLabel component among the tables of its data source.
	/// </summary>
	public class DataMemberEditor : ListLabelDropDownEditor
	{
		protected override ICollection GetValues(ITypeDescriptorContext context)
		{
			ArrayList result = new ArrayList();
			// Lists the table names of a DataSet source, or of the DataSet behind a
			// DataViewManager. Any other source, or none, gives an empty list.
			ListLabel ll = context == null ? null : context.Instance as ListLabel;
			System.Data.DataSet dataSet = ll == null ? null : ll.DataSource as System.Data.DataSet;
			if (ll != null && ll.DataSource is System.Data.DataViewManager)
				dataSet = ((System.Data.DataViewManager)ll.DataSource).DataSet;
			if (dataSet != null)
				foreach (System.Data.DataTable table in dataSet.Tables)
					result.Add(table.TableName);
			return result;
		}
	}

	/// <summary>
	/// Picks the control that shows the preview of a ListLabel component.
	/// </summary>
	public class PreviewControlEditor : ListLabelDropDownEditor
	{
		protected override ICollection GetValues(ITypeDescriptorContext context)
		{
			return ComponentsOf(context, typeof(ListLabelPreviewControl), typeof(PrintPreviewControl), typeof(PrintPreviewDialog), typeof(ListLabelDocument));
		}
	}

	/// <summary>
	/// Picks a project file.
	/// </summary>
	public class DesignerFileEditor : FileNameEditor
	{
		protected override void InitializeDialog(OpenFileDialog openFileDialog)
		{
			base.InitializeDialog(openFileDialog);
			openFileDialog.Filter = "List & Label projects (*.lst;*.lbl;*.crd)|*.lst;*.lbl;*.crd|All files (*.*)|*.*";
			// CheckFileExists is off so that the name of a project that does not exist yet can be
			// entered.
			openFileDialog.CheckFileExists = false;
		}
	}
}
