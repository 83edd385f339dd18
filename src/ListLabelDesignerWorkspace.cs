namespace evrilix.ListLabel14
{
	using System;
	using System.Collections.Specialized;

	/// <summary>
	/// What the designer of a component may do.
	/// </summary>
	public class ListLabelDesignerWorkspace
	{
		private StringCollection m_ProhibitedFunctions = new StringCollection();
		private StringCollection m_ReadOnlyObjects = new StringCollection();

		public ListLabelDesignerWorkspace(ListLabel parent)
		{
		}

		/// <summary>The formula functions that the designer does not offer.</summary>
		public StringCollection ProhibitedFunctions
		{
			// Returns the live collection, so entries added here are what LlDefineLayout later
			// sends to the designer.
			get { return m_ProhibitedFunctions; }
		}

		/// <summary>The objects of the project that cannot be edited in the designer.</summary>
		public StringCollection ReadOnlyObjects
		{
			// The same live collection; LlDefineLayout sends it only when it has entries.
			get { return m_ReadOnlyObjects; }
		}
	}
}
