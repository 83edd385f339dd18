namespace evrilix.ListLabel14
{
	using System;
	using System.Collections.Specialized;

	/// <summary>
	/// What the designer of a component may do, and the calls that act on a running designer.
	/// </summary>
	public class ListLabelDesignerWorkspace
	{
		private ListLabel m_Parent;
		private StringCollection m_ProhibitedFunctions = new StringCollection();
		private StringCollection m_ReadOnlyObjects = new StringCollection();

		public ListLabelDesignerWorkspace(ListLabel parent)
		{
			m_Parent = parent;
		}

		/// <summary>The formula functions that the designer does not offer.</summary>
		public StringCollection ProhibitedFunctions
		{
			get { return m_ProhibitedFunctions; }
		}

		/// <summary>The objects of the project that cannot be edited in the designer.</summary>
		public StringCollection ReadOnlyObjects
		{
			get { return m_ReadOnlyObjects; }
		}

		/// <summary>Carries out a menu action of the running designer.</summary>
		public void InvokeAction(int menuId)
		{
			m_Parent.Core.LlDesignerInvokeAction(menuId);
		}

		/// <summary>Redraws the workspace of the running designer.</summary>
		public void RefreshWorkspace()
		{
			m_Parent.Core.LlDesignerRefreshWorkspace();
		}

		/// <summary>Opens a project in the running designer; false if it could not be loaded.</summary>
		public bool OpenFile(string fileName, int flags)
		{
			return m_Parent.Core.LlDesignerFileOpen(fileName, flags);
		}

		/// <summary>Saves the project of the running designer.</summary>
		public void SaveFile(int flags)
		{
			m_Parent.Core.LlDesignerFileSave(flags);
		}

		/// <summary>Sets a string option of the running designer.</summary>
		public void SetOptionString(int option, string value)
		{
			m_Parent.Core.LlDesignerSetOptionString(option, value);
		}

		/// <summary>Gets a string option of the running designer.</summary>
		public string GetOptionString(int option)
		{
			return m_Parent.Core.LlDesignerGetOptionString(option);
		}
	}
}
