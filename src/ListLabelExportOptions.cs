namespace evrilix.ListLabel14
{
	using System;
	using System.Collections;

	/// <summary>
	/// The export options handed to the export module when printing (e.g. "Export.Target", "Export.File", "Export.Path"). Keys are kept as given.
	/// </summary>
	public class ListLabelExportOptions : DictionaryBase
	{
		public string this[string key]
		{
			// A missing key gives null, not an exception.
			get { return (string)Dictionary[key]; }
			set { Dictionary[key] = value; }
		}

		public ICollection Keys
		{
			get { return Dictionary.Keys; }
		}

		public void Add(string key, string value)
		{
			// Throws on a duplicate key, while the indexer setter replaces the value.
			Dictionary.Add(key, value);
		}

		public bool Contains(string key)
		{
			return Dictionary.Contains(key);
		}

		public void Remove(string key)
		{
			Dictionary.Remove(key);
		}
	}
}
