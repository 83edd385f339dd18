using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Data;
using System.Collections;
using System.Collections.Specialized;
using System.Text;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Security;
using System.IO;


namespace evrilix.ListLabel14
{
	/// <summary>
	/// Represents a collection of fields that can be used in a list or label
	/// </summary>
	public abstract class ElementBaseCollection: IDictionary, ICollection, IDisposable
	{
		/// <summary>
		/// Constant for Win32 API object enhanced meta file
		/// </summary>
		protected const int OBJ_ENHMETAFILE = 13;

		/// <summary>
		/// Constant for Win32 API object bitmap
		/// </summary>
		protected const int OBJ_BITMAP = 7;


		/// <summary>
		/// Reference to the ListLabel object
		/// </summary>
		protected ListLabel m_LL;

		/// <summary>
		/// Internal Constructor
		/// </summary>
		/// <param name="ll">Parent object</param>
		internal ElementBaseCollection(ListLabel ll)
		{
			m_LL = ll;
		}

		/// <summary>
		/// The finalizer runs the same cleanup as Dispose, so GDI handles from Bitmap, Icon and
		/// Metafile values are deleted even when Dispose is never called.
		/// </summary>
		~ElementBaseCollection()
		{
			Dispose();
		}
	
		/// <summary>
		/// Cleanup
		/// </summary>
		public void Dispose()
		{
			// Values are dropped before the handles they may hold are deleted. Calling Dispose
			// again only clears empty tables.
			m_Values.Clear();

			DeleteGDIObjects();

			GC.SuppressFinalize(this);
		}


		/// <summary>
		/// Clears the collection, removing all items.
		/// </summary>
		public virtual void Clear()
		{
			// Clearing also deletes every GDI handle created for drawing values, including the
			// previous generation kept by AddGDIObject.
			m_Values.Clear();
			DeleteGDIObjects();
		}

		bool ICollection.IsSynchronized
		{
			get
			{
				return false;
			}
		}

		int ICollection.Count
		{
			get
			{
				return m_Values.Count;
			}
		}

		object ICollection.SyncRoot
		{
			get
			{
				return null;
			}
		}

		/// <summary>
		/// Copying, listing values and removing single entries are not supported. Entries can only
		/// be replaced by adding under the same name or dropped by Clear.
		/// </summary>
		void ICollection.CopyTo(Array array, int index)
		{
			throw new NotSupportedException("Property Values is not supported");
		}

		/// <summary>
		/// Indicates whether there is an element in the collection with the given name.
		/// </summary>
		/// <param name="name">The name of the element to locate in the collection.</param>
		/// <returns>
		/// Whether there is an element in the collection with the given name.
		/// </returns>
		/// <exception cref="ArgumentException">
		/// Thrown when the name parameter is not valid.
		/// </exception>
		public bool Contains(string name)
		{	
			// Hashtable lookup: names are case-sensitive, and a null name throws
			// ArgumentNullException.
			return m_Values.Contains(name);
		}

		/// <summary>
		/// Setting through the indexer goes through Add(string, object), so the value's runtime
		/// type picks the field type.
		/// </summary>
		private object this[string name]
		{
			get
			{
				return m_Values[name];
			}
			set
			{
				Add(name, value);
			}
		}

		ICollection IDictionary.Keys
		{
			get
			{
				return m_Values.Keys;
			}
		}

		bool IDictionary.IsFixedSize
		{
			get
			{
				return false;
			}
		}

		bool IDictionary.IsReadOnly
		{
			get
			{
				return false;
			}
		}

		ICollection IDictionary.Values
		{
			get
			{
				throw new NotSupportedException("Property Values is not supported");
			}
		}

		/// <summary>
		/// Keys are turned into strings with ToString. A null key throws NullReferenceException,
		/// and different key objects with equal text address the same element.
		/// </summary>
		object IDictionary.this[object name]
		{
			get
			{
				return this[name.ToString()];
			}
			set
			{
				this[name.ToString()] = value;
			}
		}
		void IDictionary.Add(object name, object value)
		{
			Add(name.ToString(), value);
		}
		bool IDictionary.Contains(object name)
		{	
			return Contains(name.ToString());
		}
		void IDictionary.Remove(object name)
		{
			throw new NotSupportedException("Property Values is not supported");
		}

		IDictionaryEnumerator IDictionary.GetEnumerator()
		{
			return GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}

		/// <summary>
		/// Gets the enumerator
		/// </summary>
		/// <returns>An enumerator for the collection</returns>
		public abstract ElementBaseEnumerator GetEnumerator();

		/// <summary>
		/// Stores the value under its name, replacing any earlier value of that name, then hands it
		/// to the subclass. A null string is stored and defined as LlConst.NullValue.
		/// </summary>
		protected void AddElement(string name, string value)
		{
			if (value == null)
				value = LlConst.NullValue;
			m_Values[name] = value;
			DefineElement(name, value);
		}

		protected void AddElement(string name, string value, LlFieldType fieldType)
		{
			if (value == null)
				value = LlConst.NullValue;
			m_Values[name] = value;
			DefineElement(name, value, fieldType);
		}

		/// <summary>
		/// Handle values are stored as given, with no null substitution.
		/// </summary>
		protected void AddElement(string name, IntPtr value, LlFieldType fieldType)
		{
			m_Values[name] = value;
			DefineElement(name, value, fieldType);
		}

		/// <summary>
		/// Subclasses decide how a value reaches the native side. The IntPtr overload receives GDI
		/// handles and the handles from AddFromHandle.
		/// </summary>
		protected abstract void DefineElement(string name, string value);
		protected abstract void DefineElement(string name, string value, LlFieldType fieldType);
		protected abstract void DefineElement(string name, IntPtr value, LlFieldType fieldType);

		/// <summary>
		/// Adds an item.
		/// </summary>
		/// <param name="name">The name of the element to be added.</param>
		/// <param name="value">The value of the new element.</param>
		public virtual void Add(string name, string value)
		{
			AddElement(name, value);
		}

		/// <summary>
		/// Adds an item.
		/// </summary>
		/// <param name="name">The name of the element to be added.</param>
		/// <param name="value">The value of the new element.</param>
		public virtual void Add(string name, char[] value)
		{
			// A null array yields an empty string rather than LlConst.NullValue, because new
			// string((char[])null) returns an empty string.
			AddElement(name, new string(value));
		}

		/// <summary>
		/// Adds an item.
		/// </summary>
		/// <param name="name">The name of the element to be added.</param>
		/// <param name="value">The value of the new element.</param>
		public virtual void Add(string name, StringBuilder value)
		{
			// A null StringBuilder throws NullReferenceException here.
			AddElement(name, value.ToString());
		}

		/// <summary>
		/// Adds an item.
		/// </summary>
		/// <param name="name">The name of the element to be added.</param>
		/// <param name="value">The value of the new element.</param>
		public virtual void Add(string name, short value)
		{
			AddElement(name, value.ToString(), LlFieldType.Numeric);
		}

		/// <summary>
		/// Adds an item.
		/// </summary>
		/// <param name="name">The name of the element to be added.</param>
		/// <param name="value">The value of the new element.</param>
		public virtual void Add(string name, int value)
		{
			AddElement(name, value.ToString(), LlFieldType.Numeric);
		}

		/// <summary>
		/// Adds an item.
		/// </summary>
		/// <param name="name">The name of the element to be added.</param>
		/// <param name="value">The value of the new element.</param>
		public virtual void Add(string name, long value)
		{
			AddElement(name, value.ToString(), LlFieldType.Numeric);
		}

		/// <summary>
		/// Adds an item.
		/// </summary>
		/// <param name="name">The name of the element to be added.</param>
		/// <param name="value">The value of the new element.</param>
		public virtual void Add(string name, float value)
		{
			// Invariant culture keeps '.' as the decimal separator whatever the thread culture, so
			// 1.5 becomes "1.5" and never "1,5".
			AddElement(name, value.ToString(System.Globalization.CultureInfo.InvariantCulture), LlFieldType.Numeric);
		}

		/// <summary>
		/// Adds an item.
		/// </summary>
		/// <param name="name">The name of the element to be added.</param>
		/// <param name="value">The value of the new element.</param>
		public virtual void Add(string name, double value)
		{
			AddElement(name, value.ToString(System.Globalization.CultureInfo.InvariantCulture), LlFieldType.Numeric);
		}

		/// <summary>
		/// Adds an item.
		/// </summary>
		/// <param name="name">The name of the element to be added.</param>
		/// <param name="value">The value of the new element.</param>
		public virtual void Add(string name, byte value)
		{
			AddElement(name, value.ToString(), LlFieldType.Numeric);
		}

		/// <summary>
		/// Adds an item.
		/// </summary>
		/// <param name="name">The name of the element to be added.</param>
		/// <param name="value">The value of the new element.</param>
		public virtual void Add(string name, decimal value)
		{
			AddElement(name, value.ToString(System.Globalization.CultureInfo.InvariantCulture), LlFieldType.Numeric);
		}

		/// <summary>
		/// Adds an item.
		/// </summary>
		/// <param name="name">The name of the element to be added.</param>
		/// <param name="value">The value of the new element.</param>
		public virtual void Add(string name, bool value)
		{
			// Booleans are passed as "1" or "0".
			AddElement(name, value ? "1": "0", LlFieldType.Boolean);
		}

		/// <summary>
		/// Adds an item.
		/// </summary>
		/// <param name="name">The name of the element to be added.</param>
		/// <param name="value">The value of the new element.</param>
		public virtual void Add(string name, DateTime value)
		{
			// The date is sent as a day number with the time as a fraction, formatted with
			// invariant culture; see DateToJulian for the numbers.
			AddElement(name, DateToJulian(value).ToString(System.Globalization.CultureInfo.InvariantCulture), LlFieldType.Date_Delphi);
		}

		/// <summary>
		/// Adds an item.
		/// </summary>
		/// <param name="name">The name of the element to be added.</param>
		/// <param name="value">The value of the new element.</param>
		public virtual void Add(string name, Bitmap value) 
		{
			// GetHbitmap creates a separate GDI bitmap that this collection owns. AddGDIObject
			// records it so it is deleted on replacement, Clear or Dispose.
			IntPtr hObject = value.GetHbitmap();
			AddGDIObject(name, hObject);
			AddElement(name, hObject, LlFieldType.Drawing_hBitmap);
		}

		/// <summary>
		/// Adds an item.
		/// </summary>
		/// <param name="name">The name of the element to be added.</param>
		/// <param name="value">The value of the new element.</param>
		public virtual void Add(string name, Icon value) 
		{
			// The temporary Bitmap can be disposed right after Add, because what is stored is the
			// GDI handle from GetHbitmap, not the Bitmap.
			using (Bitmap bitmap = value.ToBitmap())
				Add(name, bitmap);
		}

		/// <summary>
		/// Adds an item.
		/// </summary>
		/// <param name="name">The name of the element to be added.</param>
		/// <param name="value">The value of the new element.</param>
		public virtual void Add(string name, Metafile value) 
		{
			// From here on the enhanced metafile handle belongs to this collection and is deleted
			// with DeleteEnhMetaFile.
			IntPtr hObject = value.GetHenhmetafile();
			AddGDIObject(name, hObject);
			AddElement(name, hObject, LlFieldType.Drawing_hEMeta);
		}

		/// <summary>
		/// Adds an item.
		/// </summary>
		/// <param name="name">The name of the element to be added.</param>
		/// <param name="value">The value of the new element.</param>
		public virtual void Add(string name, LlBarcode value) 
		{
			// The field type is the bitwise OR of the barcode type and the text mode, so one
			// LlFieldType value carries both.
			LlFieldType fieldType = (LlFieldType)((int)value.BarcodeType | (int)value.Textmode);
			AddElement(name, value.Content, fieldType);
		}
		/// <summary>
		/// Adds an item.
		/// </summary>
		/// <param name="name">The name of the element to be added.</param>
		/// <param name="value">The value of the new element.</param>
		public virtual void Add(string name, object value) 
		{
			// Only exact boxed types match, and the first match returns. A boxed int never takes
			// the long path, and null falls through to the string fallback at the end.
			if (value is short)
			{
				Add(name, (short)value);
				return;
			}
				if (value is int)
				{
					Add(name, (int)value);
					return;
				}
					if (value is long)
					{
						Add(name, (long)value);
						return;
					}
						if (value is float)
						{
							Add(name, (float)value);
							return;
						}
							if (value is double)
							{
								Add(name, (double)value);
								return;
							}
								if (value is decimal)
								{
									Add(name, (decimal)value);
									return;
								}
									if (value is byte)
									{
										Add(name, (byte)value);
										return;
									}
										if (value is bool)
										{
											Add(name, (bool)value);
											return;
										}
											if (value is DateTime)
											{
												Add(name, (System.DateTime)value);
												return;
											}
												if (value is Bitmap)
												{
													Add(name, (Bitmap)value);
													return;
												}
													if (value is Icon)
													{
														Add(name, (Icon)value);
														return;
													}
														if (value is Metafile)
														{
															Add(name, (Metafile)value);
															return;
														}
															if (value is LlBarcode)
															{
																Add(name, (LlBarcode)value);
																return;
															}
															if (value is byte[])
															{
																// Byte arrays are only treated as images when the
																// name contains "Photo" or "Picture"
																// (case-sensitive). Other byte arrays fall through
																// to the ToString default below.
																if (name.LastIndexOf("Photo") != -1 || name.LastIndexOf("Picture") != -1)
																{
																	MemoryStream ms = new MemoryStream();
																	byte[] bytes = value as byte[];

																	// Check for BMP
																	if (bytes.Length > 79 && bytes[78]==0x42 && bytes[79] == 0x4D)
																	{										   
																		// The length test ensures indices 78 and 79 exist.
																		// The first 78 bytes are skipped, so decoding starts
																		// at the bitmap signature.
																		ms.Write(bytes,78,bytes.Length-78);
																		ms.Position = 0;
																		// Add(Bitmap) copies the image into a GDI handle, so
																		// the Bitmap and the stream can be released right
																		// after.
																		System.Drawing.Bitmap bmp = new Bitmap(ms);
																		Add(name, bmp);
																		bmp.Dispose();
																		ms.Close();
																		return;
																	}
																	else
																		// Check for GIF
																		if (bytes.Length > 2 && bytes[0]==0x47 && bytes[1]==0x49 && bytes[2]==0x46)
																	{
																		// GIF data starts at offset 0, so the whole array is
																		// decoded.
																		ms.Write(bytes,0,bytes.Length);
																		ms.Position = 0;
																		System.Drawing.Bitmap gif = new Bitmap(ms);
																		Add(name, gif);
																		gif.Dispose();
																		ms.Close();
																		return;
																	}
																	else
																	{
																		// Neither signature matched, so the array's ToString
																		// text is stored as a plain string.
																		Add(name, value.ToString());
																		return;
																	}
																}
															}
											// Unsigned types and sbyte, which have no overload of
											// their own, still go out as Numeric.
											if (value is sbyte || value is ushort || value is uint || value is ulong)
											{
												AddElement(name, value.ToString(), LlFieldType.Numeric);
												return;
											}
											// Use ToString as default...
											Add(name, value == null ? null : value.ToString());
		}
																				
		/// <summary>
		/// Adds an item.
		/// </summary>
		/// <param name="name">The name of the element to be added.</param>
		/// <param name="value">The value of the new element.</param>
		/// <param name="fieldType">The type of the new element.</param>
		public virtual void Add(string name, string value, LlFieldType fieldType)
		{
			AddElement(name, value, fieldType);
		}

		/// <summary>
		/// Adds an item.
		/// </summary>
		/// <param name="name">The name of the element to be added.</param>
		/// <param name="value">The value of the new element.</param>
		public virtual void AddFromStream(string name, Stream value)
		{
			// StreamReader decodes as UTF-8 unless a byte-order mark says otherwise. It reads from
			// the stream's current position to the end.
			StreamReader sr = new StreamReader(value);
			Add(name, sr.ReadToEnd());
		}

		/// <summary>
		/// Adds an item.
		/// </summary>
		/// <param name="name">The name of the element to be added.</param>
		/// <param name="value">The value of the new element.</param>
		/// <param name="fieldType">The type of the new element.</param>
		public virtual void AddFromStream(string name, Stream value, LlFieldType fieldType)
		{
			// Goes straight to AddElement with the given type, bypassing any override of Add.
			StreamReader sr = new StreamReader(value);
			AddElement(name, sr.ReadToEnd(), fieldType);
		}

		/// <summary>
		/// Adds an item.
		/// </summary>
		/// <param name="name">The name of the element to be added.</param>
		/// <param name="value">The value of the new element.</param>
		public virtual void AddFromTextReader(string name, TextReader value)
		{
			// Calls AddElement directly, so an override of Add(string, string) is not used for
			// reader input.
			AddElement(name, value.ReadToEnd());
		}


		/// <summary>
		/// Adds an item.
		/// </summary>
		/// <param name="name">The name of the element to be added.</param>
		/// <param name="value">The value of the new element.</param>
		/// <param name="fieldType">The type of the new element.</param>
		public virtual void AddFromTextReader(string name, TextReader value, LlFieldType fieldType)
		{
			AddElement(name, value.ReadToEnd(), fieldType);
		}


		/// <summary>
		/// Add all the elements of an existing or user-created Dictionary or NameValueCollection
		/// </summary>
		/// <param name="value">The collection from which to add items</param>
		public virtual void AddFromDictionary(NameObjectCollectionBase value)
		{
			AddFromDictionary(null, value, false);
		}

		/// <summary>
		/// Add all the elements of an existing or user-created Dictionary or NameValueCollection
		/// </summary>
		/// <param name="namePrefix">A prefix for each collection element name</param>		
		/// <param name="value">The collection from which to add items</param>
		public virtual void AddFromDictionary(string namePrefix, NameObjectCollectionBase value)
		{
			AddFromDictionary(namePrefix, value, false);
		}

		/// <summary>
		/// Add all the elements of an existing or user-created Dictionary or NameValueCollection
		/// </summary>
		/// <param name="namePrefix">A prefix for each collection element name</param>		
		/// <param name="value">The collection from which to add items</param>
		/// <param name="useReflection">Use reflection to access the values (slow, but allows to access private fields)</param>
		public virtual void AddFromDictionary(string namePrefix, NameObjectCollectionBase value, bool useReflection)
		{
			// A non-empty prefix gets one trailing '.', so "Order" with key "Id" gives "Order.Id".
			// A prefix that already ends in '.' is used as is.
			if (namePrefix == null)
				namePrefix = "";
			if (namePrefix.Length != 0 && !namePrefix.EndsWith("."))
				namePrefix = namePrefix + ".";

			// The runtime type must expose a public indexer taking a string. Without one,
			// myItemProperty is null and the first key throws NullReferenceException. An empty
			// collection adds nothing.
			PropertyInfo myItemProperty = value.GetType().GetProperty("Item", new Type[] { typeof(string) });
			foreach (string key in value.Keys)
			{
				object propValue = myItemProperty.GetValue(value, new object[] {key});
				// With useReflection each value is expanded by AddFromObject into
				// "prefix.key.Member" entries, so it must not be null. Without it, the value goes
				// through the Add(object) dispatch.
				if (useReflection)
					AddFromObject(namePrefix + key, propValue);
				else
					Add(namePrefix + key, propValue);
			}
		}

		/// <summary>
		/// Add all the elements of an existing or user-created Dictionary or NameValueCollection
		/// </summary>
		/// <param name="value">The collection from which to add items</param>
		public virtual void AddFromDictionary(IDictionary value)
		{
			AddFromDictionary(null, value, false);
		}

		/// <summary>
		/// Add all the elements of an existing or user-created Dictionary or NameValueCollection
		/// </summary>
		/// <param name="namePrefix">A prefix for each collection element name</param>		
		/// <param name="value">The collection from which to add items</param>
		public virtual void AddFromDictionary(string namePrefix, IDictionary value)
		{
			AddFromDictionary(namePrefix, value, false);
		}

		/// <summary>
		/// Add all the elements of an existing or user-created Dictionary or NameValueCollection
		/// </summary>
		/// <param name="namePrefix">A prefix for each collection element name</param>		
		/// <param name="value">The collection from which to add items</param>
		/// <param name="useReflection">Use reflection to access the values (slow, but allows to access private fields)</param>
		public virtual void AddFromDictionary(string namePrefix, IDictionary value, bool useReflection)
		{
			if (namePrefix == null)
				namePrefix = string.Empty;
			if (namePrefix.Length != 0 && !namePrefix.EndsWith("."))
				namePrefix = namePrefix + ".";

			// Keys become names through ToString. A null value ends up as LlConst.NullValue
			// through the string fallback, except with useReflection, where it throws.
			foreach (object key in value.Keys)
			{
				object propValue = value[key];
				if (useReflection)
					AddFromObject(namePrefix + key.ToString(), propValue);
				else
					Add(namePrefix + key.ToString(), propValue);
			}
		}

		/// <summary>
		/// Add all the elements of an existing or user-created IDataRecord
		/// </summary>
		/// <param name="value">The collection from which to add items</param>
		public virtual void AddFromDataRecord(IDataRecord value)
		{
			AddFromDataRecord(null, value);
		}

		/// <summary>
		/// Add all the elements of an existing or user-created IDataRecord
		/// </summary>
		/// <param name="namePrefix">A prefix for each collection element name</param>		
		/// <param name="value">The collection from which to add items</param>
		public virtual void AddFromDataRecord(string namePrefix, IDataRecord value)
		{
			if (namePrefix == null)
				namePrefix = "";
			if (namePrefix.Length != 0 && !namePrefix.EndsWith("."))
				namePrefix = namePrefix + ".";

			// Each field becomes one element named after its column. DBNull.Value arrives as an
			// empty string through the ToString default.
			for (int f = 0; f < value.FieldCount; f++)
			{
				Add(namePrefix + value.GetName(f), value.GetValue(f));
			}
		}

		/// <summary>
		/// Add all the elements of an existing or user-created DataRow
		/// </summary>
		/// <param name="value">The collection from which to add items</param>
		public virtual void AddFromDataRecord(DataRow value)
		{
			AddFromDataRecord(null, value);
		}

		/// <summary>
		/// Add all the elements of an existing or user-created DataRow
		/// </summary>
		/// <param name="namePrefix">A prefix for each collection element name</param>		
		/// <param name="value">The collection from which to add items</param>
		public virtual void AddFromDataRecord(string namePrefix, DataRow value)
		{
			if (namePrefix == null)
				namePrefix = "";
			if (namePrefix.Length != 0 && !namePrefix.EndsWith("."))
				namePrefix = namePrefix + ".";

			// Same per-column rule as for IDataRecord: one element per column, with DBNull.Value
			// becoming an empty string.
			foreach (System.Data.DataColumn dc in value.Table.Columns)
			{
				Add(namePrefix + dc.ColumnName, value[dc]);
			}
		}

		/// <summary>
		/// AddFromObject takes an Object parameter and assigns its public properties
		/// and fields to the collection. Each new Element is named after the property
		/// or field.
		/// </summary>
		/// <param name="value">The object whose properties and fields are added.</param>
		public virtual void AddFromObject(object value)
		{
			AddFromObject(null, value);
		}

		/// <summary>
		/// AddFromObject takes an Object parameter and assigns its public properties
		/// and fields to the collection. Each new Element is named like
		/// "Prefix.PropertyName".
		/// </summary>
		/// <param name="namePrefix">Prefix for all element names</param>
		/// <param name="value">The object whose properties and fields are added.</param>
		public virtual void AddFromObject(string namePrefix, object value)
		{
			if (namePrefix == null)
				namePrefix = "";
			if (namePrefix.Length != 0 && !namePrefix.EndsWith("."))
				namePrefix = namePrefix + ".";

			// value must not be null. GetProperties and GetFields return public members only,
			// static ones included.
			Type type = value.GetType();

			// first, we get all the properties of the class and map their values. 
			PropertyInfo[] properties = type.GetProperties();
			foreach(PropertyInfo info in properties)
			{
				// only handle if property doesn't have parameters (is no indexer)
				if (info.CanRead && info.GetIndexParameters ().Length == 0)
				{
					// Null members are skipped rather than added as LlConst.NullValue. A getter
					// that throws aborts the call with TargetInvocationException, and the members
					// added before it stay.
					object val = info.GetValue(value, null);
					if (val != null)
						Add(namePrefix+info.Name, val);
				}
			}
			// now we are going to do the same thing, but it works on fields, 
			// not on properties. A bit redundant, but not all classes will use
			// well formed properties, so we have to check both. 
			FieldInfo [] fields = type.GetFields();
			// Fields are added after properties. Nested objects are not expanded: they go through
			// Add(object) and end up as their ToString text unless they match a supported type.
			foreach(FieldInfo info in fields)
			{
				object val = info.GetValue(value);
				if (val != null)
					Add(namePrefix+info.Name, val);
			}
		}

		/// <summary>
		/// Adds a list or label field that is already defined, e.g. for use as a counter
		/// </summary>
		/// <param name="name">The name of the element to be added.</param>
		/// <param name="value">The handle of the new element.</param>
		/// <param name="fieldType">The type of the new element.</param>
		public virtual void AddFromHandle(string name, IntPtr value, LlFieldType fieldType)
		{
			// The handle is stored but not registered with AddGDIObject, so this collection never
			// deletes it.
			AddElement(name, value, fieldType);
		}

		/// <summary>
		/// Prefix must not be null. Names are "Prefix.Column", or "Prefix" directly followed by the
		/// column when the prefix ends with ':', so "Orders" gives "Orders.Id" and "Orders:" gives
		/// "Orders:Id". An empty prefix leaves the column name alone.
		/// </summary>
		internal void AddFromDataRow(DataRow value, string Prefix, AutoDefineElementHandler AutoDefineElements)
		{
			DataTable dt = value.Table;
			bool Suppress = false;

			foreach (DataColumn dc in dt.Columns)
			{
				string FieldName;
				if (Prefix != string.Empty)
				{
					if (!Prefix.EndsWith(":"))
						FieldName = Prefix + "." + dc.ColumnName;
					else
						FieldName = Prefix + dc.ColumnName;
				}
				else
					FieldName = dc.ColumnName;

				object FieldValue = value[dc];
				LlFieldType llType = GetFieldTypeFromDataColumn(dc);
				LlFieldType llTypeOrg = llType;

                // Call the AutoDefineElementHandler
                if (AutoDefineElements != null)
				{
					// The handler may rename, replace, suppress or retype each field, and its
					// changes are read back from args below.
					AutoDefineElementEventArgs args = new AutoDefineElementEventArgs((m_LL.Core.FileNamePendingPrint==null || m_LL.Core.FileNamePendingPrint.Length == 0), FieldName, FieldValue, 0, llType);
					AutoDefineElements(this, args);

					// Extract changed value from event
					FieldName = args.Name;
					FieldValue = args.Value;
					Suppress = args.Suppress;
					llType = args.FieldType;
				}

				if (!Suppress)
				{
					if (FieldValue != System.DBNull.Value)
					{
						// When the handler kept the derived type, Add(object) picks the field type
						// from the value's runtime type, and llType itself is not passed on.
						if (llTypeOrg == llType)
						{
							// DBTypes are globally the same like ListLabel's LlFieldTypes
							Add(FieldName, FieldValue);					
						}
						else
						{
							// A changed drawing type leaves the value to the runtime-type
							// dispatch. Any other changed type sends the value's ToString text
							// with the forced type.
							switch (llType)
							{
								case LlFieldType.Drawing:
								case LlFieldType.Drawing_hMeta:
								case LlFieldType.Drawing_UserObject:
								case LlFieldType.Drawing_UserObject_Dialog:
								case LlFieldType.Drawing_hBitmap:
								case LlFieldType.Drawing_hIcon:
								case LlFieldType.Drawing_hEMeta:
									// pass drawing stuff unchanged
									Add(FieldName, FieldValue);
									break;
								default:
									// explicit conversion necessary for forced types
									Add(FieldName, FieldValue.ToString(), llType);	
									break;
							}
						}
					}
					else
					{
						// DBNull is defined as LlConst.NullValue but keeps the column type, or the
						// type the handler chose.
						Add(FieldName, LlConst.NullValue, llType);
					}	
				}
			}
		}

		/// <summary>
		/// Strings and chars map to Text, DateTime and TimeSpan to Date, and bool to Boolean. All
		/// built-in numeric types map to Numeric, Image and its subclasses to Drawing, and anything
		/// else to Text.
		/// </summary>
		internal LlFieldType GetFieldTypeFromDataColumn(DataColumn dc)
		{
			// DataColumns are given an Automapping according to their
			// underlying .NET Framework type.

			if (dc.DataType == StringType || dc.DataType == CharType)
				return LlFieldType.Text ;
			else if (dc.DataType == DateTimeType || dc.DataType == TimeSpanType)
				return LlFieldType.Date;
			else if (dc.DataType == BooleanType)
				return LlFieldType.Boolean;
			else if (dc.DataType == ByteType
				|| dc.DataType == DecimalType 
				|| dc.DataType == DoubleType 
				|| dc.DataType == Int16Type 
				|| dc.DataType == Int32Type 
				|| dc.DataType == Int64Type 
				|| dc.DataType == SByteType 
				|| dc.DataType == SingleType 
				|| dc.DataType == UInt16Type 
				|| dc.DataType == UInt32Type 
				|| dc.DataType == UInt64Type)
				return LlFieldType.Numeric;
			else if ((dc.DataType.IsSubclassOf(typeof(Image))
				|| dc.DataType == typeof(Image)))
				return LlFieldType.Drawing;
			else
				return LlFieldType.Text;
		}
		
		/// <summary>
		/// Uses the table name as prefix, so an empty table name gives bare column names.
		/// </summary>
		internal void AddFromDataRow(DataRow value, AutoDefineElementHandler AutoDefineElements)
		{
			AddFromDataRow(value, value.Table.TableName, AutoDefineElements);
		}
		
		/// <summary>
		/// AddFromDataRow creates a collection of elements containing all fields 
		/// from the DataRow.
		/// </summary>
		public virtual void AddFromDataRow(DataRow value)
		{
			AddFromDataRow(value, value.Table.TableName, null);
		}

		public virtual void AddFromDataRow(DataRow value, string Prefix)
		{
			AddFromDataRow(value, Prefix, null);
		}

		/// <summary>
		/// AddUserObject creates a user object element that can be used in the list/label.
		/// </summary>
		/// <param name="name">The name of the user defined object</param>
		/// <param name="value">The value for the user defined object</param>
		/// <remarks>
		/// Syntax: 
		/// <c>{Elementname:print/preview-user_define}</c> is replaced by {Expression}; 
		/// - Special Field Parameters that refer to the element:
		/// <code>
		/// x,y width,height color angle line font f_size f_angle_cw f_color
		/// blob ... / Blob ... align "" char_set grayscale h_margin v_margin kerning kern_below
		/// </code>
		/// - Special Field Parameters that are ignored for user defined objects:
		/// <code>
		/// min max dig first dec last aling: halign valign indent stretchX stretchY charsize
		/// pos size fit bold italic  underline  vmerge linegap
		/// </code>
		/// </remarks>
		public virtual void AddUserObject(string name, string value)
		{
			AddElement(name, value, LlFieldType.Drawing_UserObject);
		}

		/// <summary>
		/// AddUserObject creates a user object element that can be used in the list/label.
		/// </summary>
		/// <param name="name">The name of the user defined object</param>
		/// <param name="value">The value for the user defined object</param>
		/// <param name="drawHandler">A delegate that is called when the object is drawn</param>
		/// <remarks>
		/// Syntax: 
		/// <c>{Elementname:print/preview-user_define}</c> is replaced by {Expression}; 
		/// - Special Field Parameters that refer to the element:
		/// <code>
		/// x,y width,height color angle line font f_size f_angle_cw f_color
		/// blob ... / Blob ... align "" char_set grayscale h_margin v_margin kerning kern_below
		/// </code>
		/// - Special Field Parameters that are ignored for user defined objects:
		/// <code>
		/// min max dig first dec last aling: halign valign indent stretchX stretchY charsize
		/// pos size fit bold italic  underline  vmerge linegap
		/// </code>
		/// </remarks>
		public virtual void AddUserObject(string name, string value, DrawUserObjectHandler drawHandler)
		{
			// The handler is stored under the lower-cased name, so names that differ only in case
			// share one handler entry. Without a handler only the element is defined.
			AddElement(name, value, LlFieldType.Drawing_UserObject);
			if (drawHandler != null)
				m_LL.UserObjects[name.ToLower()] = drawHandler;
		}

		/// <summary>
		/// Each is resolved once by name from the core library and equals typeof of the same type.
		/// They are used by the column mapping.
		/// </summary>
		protected static readonly Type ByteType = Type.GetType("System.Byte");

		protected static readonly Type DecimalType = Type.GetType("System.Decimal");
		protected static readonly Type DoubleType = Type.GetType("System.Double");
		protected static readonly Type Int16Type = Type.GetType("System.Int16");
		protected static readonly Type Int32Type = Type.GetType("System.Int32");
		protected static readonly Type Int64Type = Type.GetType("System.Int64");
		protected static readonly Type SByteType = Type.GetType("System.SByte");
		protected static readonly Type SingleType = Type.GetType("System.Single");
		protected static readonly Type UInt16Type = Type.GetType("System.UInt16");
		protected static readonly Type UInt32Type = Type.GetType("System.UInt32");
		protected static readonly Type UInt64Type = Type.GetType("System.UInt64");

		protected static readonly Type StringType = Type.GetType("System.String");
		protected static readonly Type CharType = Type.GetType("System.Char");
		protected static readonly Type DateTimeType = Type.GetType("System.DateTime");
		protected static readonly Type TimeSpanType = Type.GetType("System.TimeSpan");
		protected static readonly Type BooleanType = Type.GetType("System.Boolean");

		#region Private helpers

		/// <summary>
		/// Counts days since 1899-12-30, with the time of day as a fraction: 1900-01-01 12:00 gives
		/// 2 + 43200/86400 = 2.5. Earlier moments give negative whole days plus a positive
		/// fraction, so 1899-12-29 06:00 gives -1 + 0.25 = -0.75.
		/// </summary>
		protected double DateToJulian(DateTime myDate)
		{
			DateTime dStart = new DateTime(1899, 12, 30, 0, 0, 0);
			DateTime dTemp = new DateTime(myDate.Year, myDate.Month, myDate.Day, 0, 0, 0);
			TimeSpan ts1 = dTemp - dStart;
			TimeSpan ts2 = myDate - dTemp;
			return ts1.TotalDays + ts2.TotalSeconds / (24 * 60 * 60);
		}

		/// <summary>
		/// Stores a hashtable of fieldname/value pairs.
		/// </summary>
		protected Hashtable m_Values = new Hashtable();

		/// <summary>
		/// GDI handles created for the current elements, by element name.
		/// </summary>
		protected Hashtable m_GDIObjects = new Hashtable();

		/// <summary>
		/// GDI handles of the previous values of the elements, by element name.
		/// </summary>
		protected Hashtable m_GDIObjectsPrev = new Hashtable();

		/// <summary>
		/// Deletes both generations of handles. Both callers clear m_Values first, so no stored
		/// value still refers to them.
		/// </summary>
		protected virtual void DeleteGDIObjects()
		{
			foreach (object name in m_GDIObjects.Keys)
				DeleteGDIObject((IntPtr)m_GDIObjects[name]);
			m_GDIObjects.Clear();

			foreach (object name in m_GDIObjectsPrev.Keys)
				DeleteGDIObject((IntPtr)m_GDIObjectsPrev[name]);
			m_GDIObjectsPrev.Clear();
		}

		protected virtual void DeleteGDIObject(IntPtr hObject)
		{
			// Only enhanced metafiles and bitmaps are deleted. Handles of any other type, or
			// invalid ones for which GetObjectType returns 0, are left alone.
			switch (_GetObjectType(hObject))
			{
				case OBJ_ENHMETAFILE:
					_DeleteEnhMetaFile(hObject);
					break;
				case ElementBaseCollection.OBJ_BITMAP:
					_DeleteObject(hObject);
					break;
			}
		}

		/// <summary>
		/// Keeps at most two handles per name: the current one and the one it replaced. The oldest
		/// must be deleted and removed before the move, since Hashtable.Add throws on a duplicate
		/// key. Adding bitmaps A, B and C under one name deletes A and leaves B and C alive.
		/// </summary>
		protected virtual void AddGDIObject(string name, IntPtr hObject)
		{
			if (m_GDIObjects.ContainsKey(name))
			{
				if (m_GDIObjectsPrev.ContainsKey(name))
				{
					DeleteGDIObject((IntPtr)m_GDIObjectsPrev[name]);
					m_GDIObjectsPrev.Remove(name);
				}
				m_GDIObjectsPrev.Add(name, m_GDIObjects[name]);
				m_GDIObjects.Remove(name);
			}
			m_GDIObjects.Add(name, hObject);
		}

		[DllImport("gdi32", EntryPoint="GetObjectType", CharSet=CharSet.Ansi, ExactSpelling=true), SuppressUnmanagedCodeSecurity]
		private static extern int _GetObjectType(IntPtr hgdiobj);
		[DllImport("gdi32", EntryPoint="DeleteObject", CharSet=CharSet.Ansi, ExactSpelling=true), SuppressUnmanagedCodeSecurity]
		private static extern int _DeleteObject(IntPtr hObject);
		[DllImport("gdi32", EntryPoint="DeleteEnhMetaFile", CharSet=CharSet.Ansi, ExactSpelling=true), SuppressUnmanagedCodeSecurity]
		private static extern int _DeleteEnhMetaFile(IntPtr hMF);

		#endregion
	}

	/// <summary>
	/// Represents a collection of chartfields for a chart
	/// </summary>
	public class ChartFieldCollection: ElementBaseCollection
	{
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="ll">Parent object</param>
		public ChartFieldCollection(ListLabel ll): base(ll)
		{
		}

		/// <summary>
		/// Gets the enumerator
		/// </summary>
		/// <returns>An enumerator for the collection</returns>
		public override ElementBaseEnumerator GetEnumerator() 
		{
			// The enumerator walks m_Values directly, so adding during enumeration makes the next
			// MoveNext throw InvalidOperationException.
			return new ChartFieldEnumerator(m_LL, m_Values);
		}

		/// <summary>
		/// Clears the collection, removing all items.
		/// </summary>
		public override void Clear()
		{
			// The native chart field list is restarted before the local values and handles are
			// dropped.
			m_LL.Core.LlDefineChartFieldStart();
			base.Clear();
		}

		protected override void DefineElement(string name, string value)
		{
			DefineElement(name, value, LlFieldType.Text);
		}

		protected override void DefineElement(string name, string value, LlFieldType fieldType)
		{
			// Only fields that the project uses reach the native side and the dictionary. Unused
			// ones are still stored in m_Values.
			if (m_LL.Core.LlPrintIsChartFieldUsed(name))
			{
				m_LL.Dictionary.Fields.AddComplex(name);
				m_LL.Core.LlDefineChartFieldExt(name, value, fieldType);
			}
		}

		protected override void DefineElement(string name, IntPtr value, LlFieldType fieldType)
		{
			// Bitmap, Icon and Metafile values reach this overload through AddElement. They throw
			// for chart fields after the value and its GDI handle have already been stored.
			throw new NotSupportedException("This data type is not supported for chartfields");
		}

		/// <summary>
		/// Add all chart data from a list of objects
		/// </summary>
		/// <param name="value">Values</param>
		public virtual void AddFromEnumerable(IEnumerable value)
		{
			AddFromEnumerable(null, value);
		}
		
		/// <summary>
		/// Add all chart data from a list of objects
		/// </summary>
		/// <param name="value">Values</param>
		public virtual void AddFromEnumerable(IEnumerable value, bool designMode)
		{
			AddFromEnumerable(null, value, designMode);
		}
		
		/// <summary>
		/// Add all chart data from a list of objects
		/// </summary>
		/// <param name="namePrefix">Key prefix</param>
		/// <param name="value">Values</param>
		public virtual void AddFromEnumerable(string namePrefix, IEnumerable value)
		{
			AddFromEnumerable(namePrefix, value, false);
		}

		/// <summary>
		/// Add all chart data from a list of objects
		/// </summary>
		/// <param name="namePrefix">Key prefix</param>
		/// <param name="value">Values</param>
		public virtual void AddFromEnumerable(string namePrefix, IEnumerable value, bool designMode)
		{
			AddFromEnumerable(namePrefix, value, designMode, LlDeclareChartRow.ForObjects);
		}

		/// <summary>
		/// Add all chart data from a list of objects
		/// </summary>
		/// <param name="namePrefix">Key prefix</param>
		/// <param name="value">Values</param>
		public virtual void AddFromEnumerable(string namePrefix, IEnumerable value, bool designMode, LlDeclareChartRow chartType)
		{
			if (namePrefix == null)
				namePrefix = "";
			if (namePrefix.Length != 0 && !namePrefix.EndsWith("."))
				namePrefix = namePrefix + ".";
			
			// Each object becomes one declared chart row. With designMode only the first object is
			// declared, and an empty sequence declares no row.
			IEnumerator enumerator = value.GetEnumerator();
			while (enumerator.MoveNext())
			{
				AddFromObject(namePrefix, enumerator.Current);
				m_LL.Core.LlPrintDeclareChartRow(chartType);
				if (designMode)
					return;
			}
		}

		/// <summary>
		/// Add all chart data from a DataTable
		/// </summary>
		/// <param name="value">Values</param>
		public virtual void AddFromDataTable(DataTable value)
		{
			AddFromDataTable(null, value);
		}

		/// <summary>
		/// Add all chart data from a DataTable
		/// </summary>
		/// <param name="value">Values</param>
		public virtual void AddFromDataTable(DataTable value, bool designMode)
		{
			AddFromDataTable(null, value, designMode);
		}

		/// <summary>
		/// Add all chart data from a DataTable
		/// </summary>
		/// <param name="namePrefix">Key prefix</param>
		/// <param name="value">Values</param>
		public virtual void AddFromDataTable(string namePrefix, DataTable value)
		{
			AddFromDataTable(namePrefix, value, false);
		}
		
		/// <summary>
		/// Add all chart data from a DataTable
		/// </summary>
		/// <param name="namePrefix">Key prefix</param>
		/// <param name="value">Values</param>
		public virtual void AddFromDataTable(string namePrefix, DataTable value, bool designMode)
		{
			AddFromDataTable(namePrefix, value, designMode, LlDeclareChartRow.ForObjects);
		}
		
		/// <summary>
		/// Add all chart data from a DataTable
		/// </summary>
		/// <param name="namePrefix">Key prefix</param>
		/// <param name="value">Values</param>
		public virtual void AddFromDataTable(string namePrefix, DataTable value, bool designMode, LlDeclareChartRow chartType)
		{
			// The prefix is not normalized here because AddFromDataRecord adds the '.'. With
			// designMode only the first row is declared.
			foreach (DataRow row in value.Rows)
			{
				AddFromDataRecord(namePrefix, row);
				m_LL.Core.LlPrintDeclareChartRow(chartType);
				if (designMode)
					break;
			}
		}
	}

	/// <summary>
	/// Base enumerator for element collections
	/// </summary>
	public abstract class ElementBaseEnumerator: IDictionaryEnumerator
	{
		protected ListLabel m_LL;

		protected IDictionaryEnumerator m_Enumerator;

		/// <summary>
		/// Takes the Hashtable enumerator at construction, so enumeration starts before the first
		/// entry and follows the Hashtable's order.
		/// </summary>
		internal ElementBaseEnumerator(ListLabel ll, IDictionary values)
		{
			m_LL = ll;
			m_Enumerator = values.GetEnumerator();
		}

		public abstract Element Current
		{
			get;
		}

		object IEnumerator.Current
		{
			get
			{
				return this.Current;
			}
		}

		DictionaryEntry IDictionaryEnumerator.Entry
		{
			get
			{
				return m_Enumerator.Entry;
			}
		}

		object IDictionaryEnumerator.Key
		{
			get
			{
				return m_Enumerator.Key;
			}
		}

		public string Name
		{
			get
			{
				return m_Enumerator.Key.ToString();
			}
		}

		public object Value
		{
			get
			{
				return m_Enumerator.Value;
			}
		}

		public bool MoveNext()
		{
			return m_Enumerator.MoveNext();
		}

		public void Reset()
		{
			m_Enumerator.Reset();
		}
	}

	/// <summary>
	/// Enumerator with <c>ChartField</c> object support.
	/// </summary>
	public class ChartFieldEnumerator: ElementBaseEnumerator
	{
		internal ChartFieldEnumerator(ListLabel ll, IDictionary values): base(ll, values)
		{
		}

		public override Element Current
		{
			get
			{
				// Builds a new ChartField on every read, so two reads give distinct objects with
				// the same name and value.
				return new ChartField(m_LL, this.Name, this.Value);
			}
		}
	}

	public abstract class Element
	{
		protected ListLabel m_LL;

		protected string m_Name;

		protected object m_Value;

		private Element() {}

		internal Element(ListLabel ll, string name, object value)
		{
			m_LL = ll;
			m_Name = name;
			m_Value = value;
		}

		public string Name
		{
			get
			{
				return m_Name;
			}
		}

		public object Value
		{
			get
			{
				return m_Value;
			}
		}

		#region Abstract members

		public abstract bool IsUsed();

		#endregion
	}

	public class ChartField : Element
	{
		internal ChartField(ListLabel ll, string name, object value): base(ll, name, value) {}

		public override bool IsUsed()
		{
			// Asks the native side on every call; the answer is not cached.
			return m_LL.Core.LlPrintIsChartFieldUsed(m_Name);
		}
	}
}
