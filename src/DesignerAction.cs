namespace evrilix.ListLabel14
{
	using System;
	using System.Collections;
	using System.ComponentModel;

	public delegate void ExecuteActionHandler(object sender, EventArgs e);
	public delegate void GetActionStateHandler(object sender, GetActionStateEventArgs e);

	/// <summary>
	/// A menu item or toolbar button that the application adds to the designer.
	/// </summary>
	public class DesignerAction : Component
	{
		private int m_MenuId;
		private int m_Flags;
		/// <summary>
		/// The texts start empty rather than null, so AddAction passes null only if a setter stored
		/// one.
		/// </summary>
		private string m_MenuText = string.Empty;
		private string m_MenuHierarchy = string.Empty;
		private string m_TooltipText = string.Empty;
		private int m_IconId;

		/// <summary>Called when the action is chosen in the designer.</summary>
		public event ExecuteActionHandler ExecuteAction;

		/// <summary>Called when the designer asks whether the action is enabled.</summary>
		public event GetActionStateHandler GetActionState;

		/// <summary>The ID of the action in the designer's menu; given by the component when the designer opens.</summary>
		[Browsable(false)]
		public int MenuId
		{
			get { return m_MenuId; }
			set { m_MenuId = value; }
		}

		/// <summary>The designer's flags for the action.</summary>
		public int Flags
		{
			get { return m_Flags; }
			set { m_Flags = value; }
		}

		/// <summary>The text of the menu item.</summary>
		public string MenuText
		{
			get { return m_MenuText; }
			set { m_MenuText = value; }
		}

		/// <summary>Where the menu item goes, e.g. "&amp;File".</summary>
		public string MenuHierarchy
		{
			get { return m_MenuHierarchy; }
			set { m_MenuHierarchy = value; }
		}

		/// <summary>The tooltip of the toolbar button.</summary>
		public string TooltipText
		{
			get { return m_TooltipText; }
			set { m_TooltipText = value; }
		}

		/// <summary>The ID of the icon of the toolbar button.</summary>
		public int IconId
		{
			get { return m_IconId; }
			set { m_IconId = value; }
		}

		/// <summary>
		/// Adds the action to the designer of the given component.
		/// </summary>
		public void AddAction(ListLabel ll)
		{
			// Reads the properties at the time of the call, so they must be set before it. The
			// last argument is always 0.
			ll.Core.LlDesignerAddAction(m_MenuId, m_Flags, m_MenuText, m_MenuHierarchy, m_TooltipText, m_IconId, 0);
		}

		/// <summary>
		/// Does nothing when no handler is attached.
		/// </summary>
		protected internal virtual void OnExecuteAction(EventArgs e)
		{
			if (ExecuteAction != null)
				ExecuteAction(this, e);
		}

		/// <summary>
		/// Handlers report the state through the event data; with none attached, the event data
		/// stays as the caller made it.
		/// </summary>
		protected internal virtual void OnGetActionState(GetActionStateEventArgs e)
		{
			if (GetActionState != null)
				GetActionState(this, e);
		}
	}

	/// <summary>
	/// The designer actions of a component.
	/// </summary>
	public class DesignerActionCollection : CollectionBase
	{
		public DesignerAction this[int index]
		{
			get { return (DesignerAction)List[index]; }
		}

		/// <summary>
		/// Returns the index of the new action. Nothing checks for duplicates.
		/// </summary>
		public int Add(DesignerAction value)
		{
			return List.Add(value);
		}
	}
}
