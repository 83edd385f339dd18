namespace evrilix.ListLabel14
{
	using System;

	/// <summary>
	/// Represents a collection of fields that can be used in a list
	/// </summary>
	public class FieldCollection: ElementBaseCollection
	{
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="ll">Parent object</param>
		public FieldCollection(ListLabel ll): base(ll)
		{
		}

		/// <summary>
		/// Gets the enumerator
		/// </summary>
		/// <returns>An enumerator for the collection</returns>
		public override ElementBaseEnumerator GetEnumerator()
		{
			return new FieldEnumerator(m_LL, m_Values);
		}

		/// <summary>
		/// Clears the collection, removing all items.
		/// </summary>
		public override void Clear()
		{
			// Engine-side field definitions are reset first, then the stored values are removed.
			m_LL.Core.LlDefineFieldStart();
			base.Clear();
		}

		protected override void DefineElement(string name, string value)
		{
			// Plain string values are defined as text fields.
			DefineElement(name, value, LlFieldType.Text);
		}

		protected override void DefineElement(string name, string value, LlFieldType fieldType)
		{
			// Fields the loaded project does not use are skipped and not passed to the engine.
			if (m_LL.Core.LlPrintIsFieldUsed(name))
			{
				// Only used fields are added to the dictionary, before their value is defined.
				m_LL.Dictionary.Fields.AddComplex(name);
				m_LL.Core.LlDefineFieldExt(name, value, fieldType);
			}
		}

		protected override void DefineElement(string name, IntPtr value, LlFieldType fieldType)
		{
			// Handle values get the same used-field check but are not added to the dictionary.
			if (m_LL.Core.LlPrintIsFieldUsed(name))
				m_LL.Core.LlDefineFieldExtHandle(name, value, fieldType);
		}
	}

	/// <summary>
	/// Enumerator with <c>Field</c> object support.
	/// </summary>
	public class FieldEnumerator: ElementBaseEnumerator
	{
		internal FieldEnumerator(ListLabel ll, System.Collections.IDictionary values): base(ll, values)
		{
		}

		public override Element Current
		{
			get
			{
				// Each read builds a new Field from the current name and value.
				return new Field(m_LL, this.Name, this.Value);
			}
		}
	}

	public class Field : Element
	{
		internal Field(ListLabel ll, string name, object value): base(ll, name, value) {}

		public override bool IsUsed()
		{
			return m_LL.Core.LlPrintIsFieldUsed(m_Name);
		}
	}
}
