namespace evrilix.ListLabel14
{
	using System;

	/// <summary>
	/// Represents a collection of variables that can be used in a list or label
	/// </summary>
	public class VariableCollection: ElementBaseCollection
	{
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="ll">Parent object</param>
		public VariableCollection(ListLabel ll): base(ll)
		{
		}

		/// <summary>
		/// Gets the enumerator
		/// </summary>
		/// <returns>An enumerator for the collection</returns>
		public override ElementBaseEnumerator GetEnumerator()
		{
			return new VariableEnumerator(m_LL, m_Values);
		}

		/// <summary>
		/// Clears the collection, removing all items.
		/// </summary>
		public override void Clear()
		{
			// The engine's variable list is reset before the local values, so both sides start
			// empty together.
			m_LL.Core.LlDefineVariableStart();
			base.Clear();
		}

		protected override void DefineElement(string name, string value)
		{
			// Plain string values are defined with the text field type.
			DefineElement(name, value, LlFieldType.Text);
		}

		protected override void DefineElement(string name, string value, LlFieldType fieldType)
		{
			// Variables the loaded project does not use are skipped silently; nothing reaches the
			// engine or Dictionary.Fields for them.
			if (m_LL.Core.LlPrintIsVariableUsed(name))
			{
				m_LL.Dictionary.Fields.AddComplex(name);
				m_LL.Core.LlDefineVariableExt(name, value, fieldType);
			}
		}

		protected override void DefineElement(string name, IntPtr value, LlFieldType fieldType)
		{
			if (m_LL.Core.LlPrintIsVariableUsed(name))
				m_LL.Core.LlDefineVariableExtHandle(name, value, fieldType);
		}
	}

	/// <summary>
	/// Enumerator with <c>Variable</c> object support.
	/// </summary>
	public class VariableEnumerator: ElementBaseEnumerator
	{
		internal VariableEnumerator(ListLabel ll, System.Collections.IDictionary values): base(ll, values)
		{
		}

		public override Element Current
		{
			get
			{
				// Each read builds a new Variable from the current name and value, so two reads
				// return distinct objects.
				return new Variable(m_LL, this.Name, this.Value);
			}
		}
	}

	public class Variable : Element
	{
		internal Variable(ListLabel ll, string name, object value): base(ll, name, value) {}

		public override bool IsUsed()
		{
			// Asks the engine on every call; the answer is not cached.
			return m_LL.Core.LlPrintIsVariableUsed(m_Name);
		}
	}
}
