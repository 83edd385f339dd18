namespace evrilix.ListLabel14
{
	using System;
	using System.Collections;
	using System.ComponentModel;
	using System.Drawing;
	using System.Drawing.Design;
	using System.Windows.Forms;
	using System.Runtime.InteropServices;
	using System.Runtime.Serialization.Formatters.Binary;

	[CLSCompliant(true)]
	[DefaultEvent("DrawDesignerObject"),
	 ToolboxItem(false),
	 DefaultProperty("ObjectName"),
	 ToolboxBitmap(typeof(resfinder), "listlabel14unicode.ListLabel.bmp"),
	 DesignTimeVisible(true)]
	public class DesignerObject : System.ComponentModel.Component, ILLXObject
	{
		#region Private Fields

		private string m_ObjectName = String.Empty;
		private string m_Description = String.Empty;
		private Icon m_Icon;
		private Font m_Font;
		/// <summary>
		/// Holds the values saved with the project. SetParameters replaces the whole dictionary,
		/// and Clone gives each copy its own.
		/// </summary>
		internal IDictionary m_ObjectProperties = new Hashtable();
		private IntPtr m_refhDC;
		protected LlLanguage Language;
		protected ILlXObjectNtfySink m_NtfySink;

		#endregion

		#region constructor

		/// <summary>
		/// Font therefore starts as a 12 point sans-serif font, not null, until a setter or SetFont
		/// replaces it.
		/// </summary>
		public DesignerObject() :
			base()
		{
			// set the default font
			this.m_Font = new Font(FontFamily.GenericSansSerif, 12, System.Drawing.GraphicsUnit.Point);
		}

		#endregion

		#region ILLXObject Members

		// sets the LlJob handle and EXEC pointer
		int ILLXObject.SetLLJob(int hLLJob, int pLLBase)
		{
			// The job handle and the pointer are not kept.
			return 0;	// S_OK
		}

		// retrieves the name of the designer object; displayed in the Insert.. menu
		int ILLXObject.GetName(out string pbsName)
		{
			// The name must be set before the designer asks for it. A null or empty name throws
			// instead of returning an error code.
			if(this.ObjectName == null || this.ObjectName == String.Empty)
				throw new NullReferenceException("ObjectName property can't be null nor empty");

			pbsName = this.ObjectName;
			return 0;
		}

		// retrieves the description of the designer object; displayed in the statusbar
		int ILLXObject.GetDescr(out string pbsDescr)
		{
			// The description must be set before the designer asks for it. A null or empty
			// description throws instead of returning an error code.
			if(this.Description == null || this.Description == String.Empty)
				throw new NullReferenceException("Description property can't be null nor empty");

			pbsDescr = this.Description;
			return 0;
		}

		// retrieves the icon for the Insert menu; should be 16x16 pixels
		int ILLXObject.GetIcon(out IntPtr phIcon)
		{
			// The handle belongs to the Icon, so the Icon must not be disposed while the designer
			// may still use it.
			if(this.Icon == null)
				throw new NullReferenceException("Icon property can't be null");

			phIcon = this.Icon.Handle;
			return 0;
		}

		// determines if the designer object supports a certain LL project
		int ILLXObject.IsProjectSupported(int nProjType, out bool pbSupported)
		{
			// this designer object supports all project types
			pbSupported = true;
			return 0;
		}

		// sets/gets an option for the designer object
		int ILLXObject.SetOption(int nOption, int nValue)
		{
			// Only the language and the printer DC are kept. Other options are accepted and
			// ignored, and 0 is always returned.
			switch((LlxObjectOptions)nOption)
			{
				case LlxObjectOptions.Language:
					this.Language = (LlLanguage)nValue;
					break;

				case LlxObjectOptions.PrinterDC:
					this.m_refhDC = (IntPtr)nValue;
					break;
			}

			return 0;
		}

		int ILLXObject.GetOption(int nOption, out int pnValue)
		{
			// Reports that the object can go in cells, static cells and on its own, and that it
			// changes the DC. Every other option, the export format included, reads 0.
			switch((LlxObjectOptions)nOption)
			{
				case LlxObjectOptions.UsableInCell:
				case LlxObjectOptions.UsableAsObject:
				case LlxObjectOptions.UsableInStaticCell:
					pnValue = 1;
					break;
				
				case LlxObjectOptions.ChangesDC:
					pnValue = 1; 
					break;

				case LlxObjectOptions.WantsExportFormat:
					pnValue = 0; 
					break;

				default:
					pnValue = 0; 
					break;
			}

			return 0;
		}

		int ILLXObject.SetOptionString(string sOption, string sText)
		{
			return 0;
		}

		int ILLXObject.GetOptionString(string sOption, out string psText)
		{
			psText = String.Empty;
			
			// Returns 1 with an empty text for the mouse-move help string. Every other option
			// gives 0, also with an empty text.
			if(sOption == "LL.MouseMove.HelpString")
				return 1;

			return 0;
		}

		// sets the parameters of an IStream stream
		int ILLXObject.SetParameters(System.Object pUnk)
		{
			try
			{
				// A stream of another type makes the cast throw. That failure, like any failure
				// while reading, is swallowed, so the old properties stay and 0 is returned.
				ILlStream ilStream = (ILlStream)pUnk;

				long n;
				// Rewinds first, so reading starts at the beginning whatever position the stream
				// was left at.
				ilStream.Seek(0, 0, out n);
				LlMemoryStream llMemoryStream = new LlMemoryStream(ilStream);

				System.Runtime.Serialization.Formatters.Binary.BinaryFormatter bf = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
				// The binder lets only Hashtable and value types through. Any other type in the
				// stream throws, and the read is abandoned as a whole.
				bf.Binder = new ParametersBinder();
				m_ObjectProperties = (IDictionary)bf.Deserialize(llMemoryStream);
			}
			catch
			{
			}
			return 0;
		}

		// retrieves the parameters of an IStream stream
		int ILLXObject.GetParameters(System.Object pUnk)
		{
			// Writes the dictionary as it stands. Every key and value must be serializable, or
			// Serialize throws and the exception reaches the caller.
			LlMemoryStream llMemoryStream= new LlMemoryStream((ILlStream)pUnk);
			BinaryFormatter bf =new BinaryFormatter();
			bf.Serialize(llMemoryStream, m_ObjectProperties);
			return 0;
		}

		// clones the designer object
		int ILLXObject.Clone([MarshalAs(UnmanagedType.IUnknown)] out object ppNewObj)
		{
			// MemberwiseClone copies field references, so the copy would share the dictionary. It
			// gets a new Hashtable with the same keys and values. The values themselves, the font,
			// the icon and the event handlers stay shared.
			ppNewObj = this.MemberwiseClone();

			DesignerObject clone = ppNewObj as DesignerObject;
			if (clone != null)
			{
				clone.m_ObjectProperties = new Hashtable();
				foreach (object key in this.ObjectProperties.Keys)
				{
					clone.ObjectProperties.Add(key, ObjectProperties[key]);
				}
			}

			return 0;
		}

		// called whenever the designer object is initially placed inside a workspace; usually the default values are set now
		int ILLXObject.FirstCreation(IntPtr hWndParent)
		{
			// Handlers can set default values here. The return value is 0 whatever they do.
			this.OnCreateDesignerObject(new CreateDesignerObjectEventArgs(hWndParent));
			return 0;
		}

		// determines the minimum/preferrered size of a designer object
		int ILLXObject.GetMinDimensionsSCM(bool bForNew, ref int ptMinSize)
		{
			return (int)HRESULT.E_NOTIMPL;		// not implemented
		}

		// displays the designer object in the workspace
		int ILLXObject.Show(IntPtr hDC, ref RECT prcPaint, IntPtr hExportProfJob, IntPtr hExportProfList, int nExportVerbosity, int nDestination, bool bSelected)
		{
			// A new Graphics is made for each call and disposed once the handlers return, so
			// handlers must not keep it. The selection, export and destination arguments are not
			// passed on.
			DrawDesignerObjectEventArgs d;
			// create a DrawDesignerObjectEventArgs and initialize it with the pointers (hDC, refhDC, prcPaint) we get from listLabel
			d = new DrawDesignerObjectEventArgs(hDC, this.m_refhDC, (Rectangle)prcPaint);

			// invoke our OnDrawDesignerObject method to raise our DrawDesignerObject event,
			// which will allow all listeners do draw something because they get the
			// already created DrawDesignerObjectEventArgs instance 
			OnDrawDesignerObject(d);
	
			// all drawing must be done inside the event handlers, so the
			// DrawDesignerObjectEventArgs can be disposed now
			d.Dispose();
			return 0;
		}

		// gets the same rect passed to Show
		int ILLXObject.GetTrueRect(ref RECT prc)
		{
			return (int)HRESULT.E_NOTIMPL;		// not implemented
		}

		// determines an error code if something went wrong
		int ILLXObject.GetErrorcode()
		{
			return 0;
		}

		// determines if a designer object allows the printing process to end/stop in the middle of an object; otherwise page breaks can't occur inside an object
		int ILLXObject.AllowPageBreak()
		{
			return 1;	// TRUE
		}

		// called before printing begins or when the parent container (i.e. a table) issues a RecalcPos
		int ILLXObject.ResetPrintState()
		{
			// None of the print calls raise an event; they only return fixed results.
			return 0;
		}

		int ILLXObject.ForceResetPrintState()
		{
			return 0;
		}

		// called whenever the designer object should print now
		int ILLXObject.PrintWaiting()
		{
			return 0;
		}

		// checks whether the designer object is finished printing
		int ILLXObject.PrintUnfinished()
		{
			return 1;	// TRUE
		}

		// checks whether the designer object is finished printing
		int ILLXObject.PrintFinished()
		{
			return 1;	// TRUE
		}

		// parallel to PrintFinished
		int ILLXObject.PrintPastFinished()
		{
			return 1;	// TRUE
		}

		// sets a notification interface that enables the designer object to send event notifications to the surrounding container (i.e. a table cell)
		int ILLXObject.SetNtfySink(object pNtfySink)
		{
			// Variable ntfySink in Typ IlXObjectNtfySink casten
			this.m_NtfySink = (ILlXObjectNtfySink)pNtfySink;

			return 0;
		}

		// notification if a designer object is doubleclicked
		int ILLXObject.Edit(IntPtr hWnd, PointInt ptMouse)
		{
			// Requires SetNtfySink to have been called first. The sink is used after the handlers
			// have run, and UpdateView gets 2 when a handler set HasChanged, otherwise 0.
			EditDesignerObjectEventArgs m;
			// create a new EditDesignerObjectEventArgs instance and initialize it with the hwd pointer
			m = new EditDesignerObjectEventArgs(hWnd);

			// invoke our OnEditDesignerObject event and call all registered listeners, which can now use
			// the DesignerWindow property to open a user specific window
			this.OnEditDesignerObject(m);

			// let listLabel do some internal updating of the view dependend on if the designer object has changed or not
			m_NtfySink.UpdateView(m.HasChanged ? 2 : 0, true);
			return 0;
		}

		int ILLXObject.ClearEditPartInfo()
		{
			return (int)HRESULT.E_NOTIMPL;		// not implemented
		}

		int ILLXObject.CanEditPart(PointInt ptMouse, IntPtr phMenu)
		{
			return (int)HRESULT.E_NOTIMPL;		// not implemented
		}

		int ILLXObject.EditPart(IntPtr hWnd, PointInt ptMouse, int nMenuID)
		{
			return (int)HRESULT.E_NOTIMPL;		// not implemented
		}

		int ILLXObject.CancelEditPart()
		{
			return (int)HRESULT.E_NOTIMPL;		// not implemented
		}

		int ILLXObject.OnDragDrop([MarshalAs(UnmanagedType.IUnknown)]Object pDataObj, int grfKeyState, int p, int pdwEffect, bool bQuery)
		{
			return (int)HRESULT.E_NOTIMPL;		// not implemented
		}

		int ILLXObject.IsSetFontSupported(out bool pbSupported)
		{
			pbSupported = true;
			return 0;
		}

		/// <summary>
		/// Only the LOGFONT is read, and pLF must point to one. The size and colour arguments are
		/// ignored.
		/// </summary>
		int ILLXObject.SetFont(IntPtr pLF, int nSize, IntPtr rgbColor)
		{
			// set Font property
			this.Font = Font.FromLogFont(Marshal.PtrToStructure(pLF, typeof(LOGFONT)));
			return 0;
		}

		int ILLXObject.OnObject(IntPtr hDC, PointInt ptMouse)
		{
			return (int)HRESULT.E_NOTIMPL;		// not implemented
		}

		int ILLXObject.InObject(IntPtr hDC, PointInt ptMouse)
		{
			return (int)HRESULT.E_NOTIMPL;		// not implemented
		}

		int ILLXObject.CalcDistanceToFrame(IntPtr hDC, PointInt ptMouse, ref int pnDistance)
		{
			return (int)HRESULT.E_NOTIMPL;		// not implemented
		}

		int ILLXObject.OnMouseMove(IntPtr hDC, PointInt ptMouse, ref IntPtr phCrs)
		{
			return (int)HRESULT.E_NOTIMPL;		// not implemented
		}

		int ILLXObject.OnMouseLButton(IntPtr hDC, PointInt ptMouse, IntPtr hWnd)
		{
			return (int)HRESULT.E_NOTIMPL;		// not implemented
		}

		int ILLXObject.OnDeclareChartRow()
		{
			return (int)HRESULT.E_NOTIMPL;		// not implemented
		}

		int ILLXObject.CanCreateObjectFromType(int nLLType, string sVarName, [MarshalAs(UnmanagedType.LPStruct)]ref RECT prcCreate)
		{
			return (int)HRESULT.E_NOTIMPL;		// not implemented
		}

		// lets the parameters read from a project hold only the dictionary and values of value types (numbers, dates, colors...)
		private sealed class ParametersBinder : System.Runtime.Serialization.SerializationBinder
		{
			public override Type BindToType(string assemblyName, string typeName)
			{
				// With throwOnError false, an unknown type gives null and falls through to the
				// exception.
				Type type = Type.GetType(typeName + ", " + assemblyName, false);
				// Hashtable must match exactly, so subclasses of it are rejected, while any value
				// type is accepted.
				if (type == typeof(Hashtable) || (type != null && type.IsValueType))
					return type;
				throw new System.Runtime.Serialization.SerializationException("The parameters may not hold a " + typeName + ".");
			}
		}

		#endregion

		#region Properties

		// name of the designer object; is displayed in the Insert.. menu
		[Category("Designer"), Description("Name of the designer object"), DefaultValue("")]
		public string ObjectName
		{
			get
			{
				return this.m_ObjectName;
			}
			set
			{
				this.m_ObjectName = value;
			}
		}

		// description of the designer object; is displayed in the Statusbar 
		[Category("Designer"), Description("Description of the designer object"), DefaultValue("")]
		public string Description
		{
			get
			{
				return this.m_Description;
			}
			set
			{
				this.m_Description = value;
			}
		}

		// Icon of the designer object; must be exactly 16x16 pixels
		[Category("Designer"), Description("Icon for the designer object (16x16 pixels)"), DefaultValue(null)]
		public Icon Icon
		{
			get
			{
				return this.m_Icon;
			}
			set
			{
				this.m_Icon = value;
			}
		}
		
		[Category("Designer"), Description("Description of the designer object"), DefaultValue(null)]
		public Font Font
		{
			get
			{
				return this.m_Font;
			}
			set
			{
				this.m_Font = value;
			}
		}
		
		/// <summary>
		/// The dictionary itself is returned for changing in place. Entries other than value types
		/// are written by GetParameters, but make the whole read in SetParameters fail.
		/// </summary>
		[Browsable(false)]
		public IDictionary ObjectProperties
		{
			get
			{
				return this.m_ObjectProperties;
			}
		}

		#endregion

		#region DrawDesignerObject Event

		[Browsable(true),
		 Description("Allows to draw your custom designer object")]
		public event DrawDesignerObjectHandler DrawDesignerObject;

		/// <summary>
		/// Raising the event without handlers does nothing, here and for the other two events.
		/// </summary>
		protected virtual void OnDrawDesignerObject(DrawDesignerObjectEventArgs e)
		{
			if(DrawDesignerObject != null)
				DrawDesignerObject (this, e);
		}

		#endregion

		#region EditDesignerObject Event

		[Browsable(true),
		 Description("Allows to edit your custom designer object")]
		public event EditDesignerObjectHandler EditDesignerObject;

		protected virtual void OnEditDesignerObject(EditDesignerObjectEventArgs e)
		{
			if(EditDesignerObject != null)
				EditDesignerObject (this, e);
		}

		#endregion

		#region CreateDesignerObject Event

		[Browsable(true),
		 Description("Occurs if an object is firstly placed on the workspace")]
		public event CreateDesignerObjectHandler CreateDesignerObject;

		protected virtual void OnCreateDesignerObject(CreateDesignerObjectEventArgs e)
		{
			if(CreateDesignerObject != null)
				CreateDesignerObject (this, e);
		}

		#endregion
	}

	/// <summary>
	/// Contains the Event arguments needed for handling the DrawDesignerObject event
	/// </summary>
	public class DrawDesignerObjectEventArgs : EventArgs, IDisposable
	{
		private Graphics _Graphics;
		private Rectangle _ClipRectangle;

		/// <summary>
		/// The clip rectangle is kept as given. The Graphics is made from both DC handles and the
		/// rectangle.
		/// </summary>
		public DrawDesignerObjectEventArgs(IntPtr hDC, IntPtr refhDC, Rectangle clipRectangle)
		{
			this._ClipRectangle = clipRectangle;
			// Create a Graphics Device from the hDC pointer we receive from listLabel
			this._Graphics = GDIPlusHelper.GetGraphicsFromhDC(hDC, refhDC, clipRectangle);
		}

		/// <summary>
		/// Disposes only the Graphics; the DC handles are not released here.
		/// </summary>
		public void Dispose()
		{
			this._Graphics.Dispose();
		}

		public Graphics Graphics
		{
			get
			{
				return this._Graphics;
			}
		}

		public Rectangle ClipRectangle
		{
			get
			{
				return this._ClipRectangle;
			}
		}
	}

	/// <summary>
	/// Contains the Event arguments needed for handling the EditDesignerObject event
	/// </summary>
	public class EditDesignerObjectEventArgs : EventArgs
	{
		private IntPtr _hWnd;
		private bool _HasChanged;
	
		public EditDesignerObjectEventArgs(IntPtr hWnd)
		{
			this._hWnd = hWnd;
		}

		/// <summary>
		/// Each read makes a new wrapper around the same handle, for use as the owner of a window.
		/// </summary>
		public IWin32Window DesignerWindow
		{
			get
			{
				return new DesignerWindow(this._hWnd);
			}
		}

		public bool HasChanged
		{
			get
			{
				return this._HasChanged;
			}
			set
			{
				this._HasChanged = value ;
			}
		}
	}

	/// <summary>
	/// Contains the Event arguments needed for handling the CreateDesignerObject event
	/// </summary>
	public class CreateDesignerObjectEventArgs : EventArgs
	{
		private IntPtr _hWnd;
	
		public CreateDesignerObjectEventArgs(IntPtr hWnd)
		{
			this._hWnd = hWnd;
		}

		/// <summary>
		/// Each read makes a new wrapper around the same handle, for use as the owner of a window.
		/// </summary>
		public IWin32Window DesignerWindow
		{
			get
			{
				return new DesignerWindow(this._hWnd);
			}
		}
	}

	public class DesignerObjectCollection : System.Collections.CollectionBase
	{
		public DesignerObject this[int index]
		{
			get
			{
				return (DesignerObject)(List[index]);
			}

			set
			{
				List[index] = value;
			}
		}

		public int Add(DesignerObject value)
		{
			return List.Add(value);
		}

		/// <summary>
		/// A null array throws. Items are added one by one, so an exception partway leaves the
		/// earlier ones in the collection.
		/// </summary>
		public void AddRange(DesignerObject[] value)
		{
			for (int i=0; i<value.Length ; i++)
			{
				Add(value[i]);
			}
		}
		
		public void AddRange(DesignerObjectCollection value)
		{
			for (int i=0 ; i<value.Count ; i++)
			{
				Add(value[i]);
			}
		}

		public bool Contains(DesignerObject value)
		{
			return (List.Contains(value));
		}

		/// <summary>
		/// Throws if the array has too little room from index onward.
		/// </summary>
		public void CopyTo(DesignerObject[] array , int index)
		{
			((ICollection)List).CopyTo(array, index);
		} 

		public int IndexOf(DesignerObject value)
		{
			return List.IndexOf(value);
		}

		public void Insert(int index, DesignerObject value)
		{
			List.Insert(index, value);
		}

		/// <summary>
		/// The typed enumerator lets foreach give DesignerObject without a cast. It walks the same
		/// list as the base enumerator.
		/// </summary>
		public DesignerObjectEnumerator GetEnumerator()
		{
			return new DesignerObjectEnumerator(this);
		}
		
		public void Remove(DesignerObject value)
		{
			List.Remove(value);
		}

		public class DesignerObjectEnumerator : System.Collections.IEnumerator
		{
			private IEnumerator baseEnumerator;
			private IEnumerable temp;

			public DesignerObjectEnumerator(DesignerObjectCollection mappings)
			{
				temp = mappings;
				this.baseEnumerator = temp.GetEnumerator();
			}

			public DesignerObject Current
			{
				get
				{
					return (DesignerObject)(baseEnumerator.Current);
				}
			}
			
			object IEnumerator.Current
			{
				get
				{
					return baseEnumerator.Current;
				}
			}

			public bool MoveNext()
			{
				return baseEnumerator.MoveNext();
			}
			
			bool IEnumerator.MoveNext()
			{
				return baseEnumerator.MoveNext();
			}

			public void Reset()
			{
				baseEnumerator.Reset();
			}

			void IEnumerator.Reset()
			{
				baseEnumerator.Reset();
			}
		}
	}
}
