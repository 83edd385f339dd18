namespace evrilix.ListLabel14
{
	using System;
	using System.Collections;
	using System.Data;
	using System.Reflection;

	/// <summary>
	/// The records of a data source for data binding: a DataSet or DataViewManager with a data member, a DataTable, a DataView, an IDataReader or an enumerable of objects.
	/// </summary>
	public class LlDataSource : IEnumerable
	{
		private IEnumerable m_Records;
		private DataTable m_Table;
		private string m_Prefix;

		public LlDataSource(object dataSource, string dataMember)
		{
			DataView view = null;

			if (dataSource is DataSet)
				view = TableOf((DataSet)dataSource, dataMember).DefaultView;
			else if (dataSource is DataViewManager)
			{
				DataViewManager manager = (DataViewManager)dataSource;
				view = manager.CreateDataView(TableOf(manager.DataSet, dataMember));
			}
			else if (dataSource is DataTable)
				view = ((DataTable)dataSource).DefaultView;
			else if (dataSource is DataView)
				view = (DataView)dataSource;

			if (view != null)
			{
				ArrayList rows = new ArrayList();
				foreach (DataRowView rowView in view)
					rows.Add(rowView.Row);
				Init(rows, view.Table);
			}
			else if (dataSource is IDataReader)
			{
				m_Records = new DataReaderRecords((IDataReader)dataSource);
				m_Prefix = dataMember != null && dataMember.Length != 0 ? dataMember + "." : string.Empty;
			}
			else if (dataSource is IEnumerable)
			{
				m_Records = (IEnumerable)dataSource;
				m_Prefix = string.Empty;
			}
			else
				throw new LL_NoData_Exception("The data source is not supported: " + (dataSource == null ? "null" : dataSource.GetType().FullName));
		}

		internal LlDataSource(ICollection rows, DataTable table)
		{
			Init(rows, table);
		}

		private void Init(ICollection rows, DataTable table)
		{
			m_Records = rows;
			m_Table = table;
			m_Prefix = table.TableName + ".";
		}

		private static DataTable TableOf(DataSet dataSet, string dataMember)
		{
			DataTable table = dataMember != null && dataMember.Length != 0 ? dataSet.Tables[dataMember] : (dataSet.Tables.Count != 0 ? dataSet.Tables[0] : null);
			if (table == null)
				LLException.CheckReturn(LLException.LL_ERR_NODATA);
			return table;
		}

		/// <summary>The table of the records, null if they are not data rows.</summary>
		internal DataTable Table { get { return m_Table; } }

		internal IEnumerable Records { get { return m_Records; } }

		internal LlDataRecord MakeRecord(object item)
		{
			return new LlDataRecord(item, m_Prefix.Length != 0 || item == null || item is DataRow || item is LlDataItem[] ? m_Prefix : item.GetType().Name + ".");
		}

		public IEnumerator GetEnumerator()
		{
			return new LlDataSourceEnumerator(this);
		}

		/// <summary>
		/// Reads an IDataReader once; each record is a copy of the reader's current row.
		/// </summary>
		private class DataReaderRecords : IEnumerable
		{
			private IDataReader m_Reader;
			private ArrayList m_Read = new ArrayList();

			public DataReaderRecords(IDataReader reader)
			{
				m_Reader = reader;
			}

			public IEnumerator GetEnumerator()
			{
				while (!m_Reader.IsClosed && m_Reader.Read())
				{
					LlDataItem[] items = new LlDataItem[m_Reader.FieldCount];
					for (int i = 0; i < items.Length; i++)
						items[i] = new LlDataItem(m_Reader.GetName(i), m_Reader.GetValue(i));
					m_Read.Add(items);
				}
				return m_Read.GetEnumerator();
			}
		}
	}

	/// <summary>
	/// Walks the records of an LlDataSource.
	/// </summary>
	public class LlDataSourceEnumerator : IEnumerator
	{
		private LlDataSource m_Source;
		private IEnumerator m_Enumerator;
		private object m_Current;

		public LlDataSourceEnumerator(LlDataSource source)
		{
			m_Source = source;
			m_Enumerator = source.Records.GetEnumerator();
		}

		public bool MoveNext()
		{
			bool next = m_Enumerator.MoveNext();
			m_Current = next ? m_Enumerator.Current : null;
			return next;
		}

		public void Reset()
		{
			m_Enumerator.Reset();
			m_Current = null;
		}

		/// <summary>The current record (an LlDataRecord); past the end (an empty source in design mode) one without items.</summary>
		public object Current
		{
			get { return m_Source.MakeRecord(m_Current); }
		}

		/// <summary>
		/// The current data row, null if the source holds no data rows. In design mode an empty row stands for a table without rows.
		/// </summary>
		public DataRow GetCurrentRow(bool isDesignMode)
		{
			if (m_Source.Table == null)
				return null;
			if (m_Current == null && isDesignMode)
				return m_Source.Table.NewRow();
			return m_Current as DataRow;
		}
	}

	/// <summary>
	/// One record of a data source: its items and, for data rows, its related rows.
	/// </summary>
	public class LlDataRecord : IEnumerable
	{
		private object m_Item;
		private string m_Prefix;

		public LlDataRecord(object item, string prefix)
		{
			m_Item = item;
			m_Prefix = prefix;
		}

		/// <summary>The prefix of the item names ("Table."), empty if the source has no table name.</summary>
		public string Prefix { get { return m_Prefix; } }

		public IEnumerator GetEnumerator()
		{
			ArrayList items = new ArrayList();

			if (m_Item is DataRow)
			{
				DataRow row = (DataRow)m_Item;
				foreach (DataColumn column in row.Table.Columns)
					items.Add(new LlDataItem(column.ColumnName, row[column]));
			}
			else if (m_Item is LlDataItem[])
				items.AddRange((LlDataItem[])m_Item);
			else if (m_Item != null)
				foreach (PropertyInfo property in m_Item.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance))
					if (property.CanRead && property.GetIndexParameters().Length == 0)
					{
						object value = property.GetValue(m_Item, null);
						items.Add(new LlDataItem(property.Name, value == null ? DBNull.Value : value));
					}

			return items.GetEnumerator();
		}

		/// <summary>The rows this row refers to through its table's parent relations, null if there are none.</summary>
		public LlDataSource GetParentRows()
		{
			return Related(true);
		}

		/// <summary>The rows that refer to this row through its table's child relations, null if there are none.</summary>
		public LlDataSource GetChildRows()
		{
			return Related(false);
		}

		private LlDataSource Related(bool parents)
		{
			DataRow row = m_Item as DataRow;
			if (row == null || row.RowState == DataRowState.Detached)
				return null;

			foreach (DataRelation relation in parents ? row.Table.ParentRelations : row.Table.ChildRelations)
				return new LlDataSource(parents ? row.GetParentRows(relation) : row.GetChildRows(relation), parents ? relation.ParentTable : relation.ChildTable);

			return null;
		}
	}

	/// <summary>
	/// One named value of a record.
	/// </summary>
	public class LlDataItem
	{
		private string m_Name;
		private object m_Value;

		public LlDataItem(string name, object value)
		{
			m_Name = name;
			m_Value = value;
		}

		public string Name { get { return m_Name; } }

		public object Value { get { return m_Value; } }
	}
}
