namespace evrilix.ListLabel14
{
	using System;
	using System.Collections;

	/// <summary>
	/// Display names of data elements for the designer: tables, relations, sort orders and fields.
	/// </summary>
	public class ListLabelDictionary
	{
		private ListLabel m_Parent;
		private ListLabelDictionaryItems m_Tables = new ListLabelDictionaryItems();
		private ListLabelDictionaryItems m_Relations = new ListLabelDictionaryItems();
		private ListLabelDictionaryItems m_SortOrders = new ListLabelDictionaryItems();
		private ListLabelDictionaryFields m_Fields = new ListLabelDictionaryFields();

		public ListLabelDictionary(ListLabel parent)
		{
			m_Parent = parent;
		}

		public ListLabelDictionaryItems Tables { get { return m_Tables; } }
		public ListLabelDictionaryItems Relations { get { return m_Relations; } }
		public ListLabelDictionaryItems SortOrders { get { return m_SortOrders; } }
		public ListLabelDictionaryFields Fields { get { return m_Fields; } }
	}

	/// <summary>
	/// Display names by element name (names compare case-insensitively).
	/// </summary>
	public class ListLabelDictionaryItems : DictionaryBase
	{
		public void Add(string name, string displayName)
		{
			Dictionary[name.ToLower()] = displayName;
		}

		public bool Contains(string name)
		{
			return Dictionary.Contains(name.ToLower());
		}

		/// <summary>
		/// The display name of an element, or an empty string if it has none.
		/// </summary>
		public string GetItemDisplayName(string name)
		{
			string displayName = (string)Dictionary[name.ToLower()];
			return displayName == null ? string.Empty : displayName;
		}
	}

	/// <summary>
	/// Display names of fields and variables.
	/// </summary>
	public class ListLabelDictionaryFields : ListLabelDictionaryItems
	{
		/// <summary>
		/// The display name of a field; if it has none, the name itself or an empty string.
		/// </summary>
		public string GetItemDisplayName(string name, bool nameIfNone)
		{
			string displayName = GetItemDisplayName(name);
			return displayName.Length == 0 && nameIfNone ? name : displayName;
		}

		/// <summary>
		/// Gives a compound name ("Table.Field") a display name made of the display names of its parts, where a part has one.
		/// </summary>
		public void AddComplex(string name)
		{
			if (Contains(name) || name.IndexOf('.') < 0)
				return;

			string[] parts = name.Split('.');
			bool translated = false;
			for (int i = 0; i < parts.Length; i++)
			{
				string displayName = GetItemDisplayName(parts[i]);
				if (displayName.Length != 0)
				{
					parts[i] = displayName;
					translated = true;
				}
			}

			if (translated)
				Add(name, string.Join(".", parts));
		}
	}
}
