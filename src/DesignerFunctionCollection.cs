/*
 * Keeps designer function objects in an untyped list; foreach over this type gets a nested
 * enumerator that forwards every step to the base list's enumerator.
 */
namespace evrilix.ListLabel14
{
	using System;
	using System.Collections;

	/// <summary>
	/// The designer functions of a component, handed to the engine through IDesignerFunctionEnumeration.
	/// </summary>
	public class DesignerFunctionCollection : System.Collections.CollectionBase
	{
		public object this[int index]
		{
			get
			{
				return List[index];
			}

			set
			{
				List[index] = value;
			}
		}

		public int Add(object value)
		{
			return List.Add(value);
		}

		public void Remove(object value)
		{
			List.Remove(value);
		}

		/// <summary>
		/// Hides the base enumerator for code typed as this class; code that holds it as
		/// IEnumerable still walks the same list.
		/// </summary>
		public new DesignerFunctionEnumerator GetEnumerator()
		{
			return new DesignerFunctionEnumerator(this);
		}

		public class DesignerFunctionEnumerator : System.Collections.IEnumerator
		{
			private IEnumerator baseEnumerator;

			public DesignerFunctionEnumerator(DesignerFunctionCollection mappings)
			{
				// The IEnumerable cast reaches the base enumerator; calling the hiding
				// GetEnumerator here would build enumerators endlessly.
				this.baseEnumerator = ((IEnumerable)mappings).GetEnumerator();
			}

			public object Current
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

			public void Reset()
			{
				baseEnumerator.Reset();
			}
		}
	}
}
