/*
 * Wraps the child items of a ListLabelDomItem in typed collections for sum variables, paragraphs,
 * objects, sub-items and the table line kinds (data, header, footer, group header, group footer).
 * Each collection builds its list in InitializeList by walking DomItem[0..ItemCount-1] in order,
 * so list index i always matches DomItem[i]. For objects and sub-items, a generic wrapper is built
 * first to read the type, then swapped for the matching specialized class. Lookups by name scan
 * the list linearly. Every collection has a nested enumerator that casts the untyped items to its
 * element type.
 */
using System;
using System.Collections;

namespace evrilix.ListLabel14.Dom
{
  /// <summary>
  /// Collection of ListLabelDomSumVariable wrappers, one per child of the DomItem passed to the
  /// constructor.
  /// </summary>
  public class ListLabelDomCollectionSumVariables : ListLabelDomCollectionBase
  {
    internal ListLabelDomCollectionSumVariables( ListLabelDomItem item )
      : base( item )
    {
    }

    /// <summary>
    /// Rebuilds the list from the DomItem's children: one ListLabelDomSumVariable per child, in
    /// child order. When ItemCount is 0 the list ends up empty.
    /// </summary>
    protected override void InitializeList()
    {
      // Clearing first makes each call a full rebuild; without it, a second call would append a
      // second copy of every child after the first.
      this.Clear();
      // ItemCount is read once, so the loop covers exactly the children present when it starts.
      int count = this.DomItem.ItemCount;
      for ( int i = 0; i < count; i++)
      {
        // Inserting at i while i counts up from 0 always targets the current end, so this acts as
        // an append and keeps DomItem order.
        this.Insert( i, 
          new ListLabelDomSumVariable( this.DomItem[i] ) );
      }
    }

    /// <summary>
    /// Only code inside this assembly can insert; callers outside it create items through AddNew.
    /// </summary>
    internal void Insert(int index, ListLabelDomSumVariable var)
    {
      this.List.Insert( index, var );
    }

    /// <summary>
    /// Casts the stored entry back to the element type. Items inserted through Insert are always
    /// ListLabelDomSumVariable, so the cast holds for them.
    /// </summary>
    public ListLabelDomSumVariable this[int index]
    {
      get
      {
        return (ListLabelDomSumVariable)this.List[ index ];
      }
    }

    /// <summary>
    /// Linear search that returns the first variable whose Name equals variableName using ordinal
    /// string ==, so matching is case-sensitive. With duplicate names the earliest entry wins.
    /// Returns null when no name matches. The foreach binds to this class's typed GetEnumerator.
    /// </summary>
    protected ListLabelDomSumVariable GetVariable( string variableName )
    {
      foreach ( ListLabelDomSumVariable var in this )
      {
        if ( var.Name == variableName )
          return var;
      }
      return null;
    }
    /// <summary>
    /// Name lookup delegates to GetVariable, so an unknown name gives null rather than an
    /// exception.
    /// </summary>
    public ListLabelDomSumVariable this[string variableName]
    {
      get
      {
        return GetVariable( variableName );
      }
    }

    /// <summary>
    /// Returns a typed enumerator, so foreach over this collection yields ListLabelDomSumVariable
    /// directly without a cast in the loop.
    /// </summary>
    public ListLabelDomSumVariableEnumerator GetEnumerator()
    {
      return new ListLabelDomSumVariableEnumerator(this);
    }

    /// <summary>
    /// Passes this collection to the ListLabelDomSumVariable constructor and returns the new
    /// variable. The method does not call Insert itself.
    /// </summary>
    public ListLabelDomSumVariable AddNew()
    {
     return new ListLabelDomSumVariable( this );
    }

    /// <summary>
    /// Thin wrapper around the inherited untyped enumerator. It adds only the cast to
    /// ListLabelDomSumVariable in Current.
    /// </summary>
    public class ListLabelDomSumVariableEnumerator : System.Collections.IEnumerator
    {
      private System.Collections.IEnumerator baseEnumerator;
      private System.Collections.IEnumerable temp;

      internal ListLabelDomSumVariableEnumerator(ListLabelDomCollectionSumVariables mappings)
      {
        // Casting to IEnumerable makes the next call go through the interface, so it reaches the
        // inherited enumeration. A direct call would resolve to this class's own GetEnumerator and
        // build another wrapper instead.
        this.temp = (System.Collections.IEnumerable)(mappings);
        this.baseEnumerator = temp.GetEnumerator();
      }

      /// <summary>
      /// Throws InvalidCastException if the underlying list ever holds something other than a
      /// ListLabelDomSumVariable.
      /// </summary>
      public ListLabelDomSumVariable Current
      {
        get 
        {
          return ( ListLabelDomSumVariable ) this.baseEnumerator.Current;
        }
      }

      /// <summary>
      /// Untyped form required by IEnumerator; it returns the same object without a cast.
      /// </summary>
      object System.Collections.IEnumerator.Current
      {
        get
        {
          return this.baseEnumerator.Current;
        }
      }

      /// <summary>
      /// Both MoveNext members forward to the same inner enumerator, so typed and interface callers
      /// share one position.
      /// </summary>
      public bool MoveNext()
      {
        return this.baseEnumerator.MoveNext();
      }

      bool System.Collections.IEnumerator.MoveNext()
      {
        return this.baseEnumerator.MoveNext();
      }

      /// <summary>
      /// Both Reset members rewind the shared inner enumerator to before the first item.
      /// </summary>
      public void Reset()
      {
        this.baseEnumerator.Reset();
      }

      void System.Collections.IEnumerator.Reset()
      {
        this.baseEnumerator.Reset();
      }
    }
  }



  /// <summary>
  /// Collection of ListLabelDomParagraph wrappers, one per child of the given DomItem, with index
  /// access only and no lookup by name.
  /// </summary>
  public class ListLabelDomCollectionParagraphs : ListLabelDomCollectionBase
  {
    internal ListLabelDomCollectionParagraphs( ListLabelDomItem item )
      : base( item )
    {
    }

    /// <summary>
    /// Clears the list, then adds one ListLabelDomParagraph per DomItem child in child order.
    /// Calling it again rebuilds the list rather than appending to it.
    /// </summary>
    protected override void InitializeList()
    {
      this.Clear();
      int count = this.DomItem.ItemCount;
      for ( int i = 0; i < count; i++ )
      {
        this.Insert( i, 
          new ListLabelDomParagraph( this.DomItem[i] ) );
      }
    }

    internal void Insert(int index, ListLabelDomParagraph var)
    {
      this.List.Insert( index, var );
    }

    /// <summary>
    /// Cast is safe for items added through Insert, which accepts only ListLabelDomParagraph.
    /// </summary>
    public ListLabelDomParagraph this[int index]
    {
      get
      {
        return (ListLabelDomParagraph)this.List[ index ];
      }
    }

    /// <summary>
    /// Typed enumerator used by foreach over paragraphs.
    /// </summary>
    public ListLabelDomParagraphEnumerator GetEnumerator()
    {
      return new ListLabelDomParagraphEnumerator(this);
    }

    /// <summary>
    /// Passes this collection to the ListLabelDomParagraph constructor; no Insert happens here.
    /// </summary>
    public ListLabelDomParagraph AddNew()
    {
      return new ListLabelDomParagraph(this);
    }

    /// <summary>
    /// Forwards to the inherited enumeration and casts Current to ListLabelDomParagraph. The
    /// IEnumerable cast in the constructor avoids calling back into the typed GetEnumerator.
    /// </summary>
    public class ListLabelDomParagraphEnumerator : System.Collections.IEnumerator
    {
      private System.Collections.IEnumerator baseEnumerator;
      private System.Collections.IEnumerable temp;

      internal ListLabelDomParagraphEnumerator(ListLabelDomCollectionParagraphs mappings)
      {
        this.temp = (System.Collections.IEnumerable)(mappings);
        this.baseEnumerator = temp.GetEnumerator();
      }

      public ListLabelDomParagraph Current
      {
        get 
        {
          return ( ListLabelDomParagraph ) this.baseEnumerator.Current;
        }
      }

      object System.Collections.IEnumerator.Current
      {
        get
        {
          return this.baseEnumerator.Current;
        }
      }

      public bool MoveNext()
      {
        return this.baseEnumerator.MoveNext();
      }

      bool System.Collections.IEnumerator.MoveNext()
      {
        return this.baseEnumerator.MoveNext();
      }

      public void Reset()
      {
        this.baseEnumerator.Reset();
      }

      void System.Collections.IEnumerator.Reset()
      {
        this.baseEnumerator.Reset();
      }
    }
  }

  /// <summary>
  /// Collection of layout objects, each wrapped in the class that matches its ObjectType. It also
  /// emits CodeDom statements for the links between objects.
  /// </summary>
  public class ListLabelDomCollectionObjectBases : ListLabelDomCollectionBase
  {
    internal ListLabelDomCollectionObjectBases( ListLabelDomItem item )
      : base( item )
    {
    }

    /// <summary>
    /// For each DomItem child, reads its type through a probe wrapper and inserts the specialized
    /// wrapper at position i. Children whose type has no case keep the probe object as their entry.
    /// </summary>
    protected override void InitializeList()
    {
      this.Clear();
      int count = this.DomItem.ItemCount;
      
      for ( int i = 0; i < count; i++ )
      {
        // The probe is a plain ListLabelDomObjectBase with an empty name. It is built only to read
        // ObjectType, plus InputObjectType or ObjectTypeLLX in the nested switches.
        ListLabelDomObjectBase objBase = new ListLabelDomObjectBase( String.Empty, this.DomItem[i] );
        // Each case builds a fresh wrapper from the same DomItem child. An ObjectType not listed
        // here, for example an unknown string, leaves objBase as the generic probe, so the
        // collection still holds one entry per child.
        switch ( objBase.ObjectType )
        {
          case "Line":
            objBase = new ListLabelDomObjectLine( this.DomItem[i] );
            break;
          case "Rectangle":
            objBase = new ListLabelDomObjectRectangle( this.DomItem[i] );
            break;
          case "Ellipse":
            objBase = new ListLabelDomObjectEllipse( this.DomItem[i] );
            break;
          case "Drawing":
            objBase = new ListLabelDomObjectDrawing( this.DomItem[i] );
            break;
          case "Text":
            objBase = new ListLabelDomObjectText( this.DomItem[i] );
            break;
          case "Template":
            objBase = new ListLabelDomObjectTemplate( this.DomItem[i] );
            break;
          case "Barcode":
            objBase = new ListLabelDomObjectBarcode( this.DomItem[i] );
            break;
          case "RTFText":
            objBase = new ListLabelDomObjectRtf( this.DomItem[i] );
            break;
          case "Input":
            // Input objects are split further by the InputObjectType property string. A value
            // outside "0" to "3" leaves the generic probe in place.
            switch ( objBase.GetProperty( "InputObjectType" ) )
            {
              // "0" maps to ListLabelDomObjectInputEdit; the other values carry their own inline
              // comments.
              case "0":
                objBase = new ListLabelDomObjectInputEdit( this.DomItem[i] );
                break;
              case "1": // checkbox
                objBase = new ListLabelDomObjectInputCheckbox( this.DomItem[i] );
                break;
              case "2": // combobox
                objBase = new ListLabelDomObjectInputCombobox( this.DomItem[i] );
                break;
              case "3": // button
                objBase = new ListLabelDomObjectInputButton(this.DomItem[i]);
                break;
            }
            break;
          case "LLX":
            // LLX objects are split by ObjectTypeLLX. Only the two listed values get a specialized
            // class; any other value keeps the generic probe.
            switch ( objBase.ObjectTypeLLX )
            {
              case "LlHTMLObject":
                  objBase = new ListLabelDomObjectHtml( this.DomItem[i] );
                  break;
                case "OLECONT":
                  // Unlike the other cases, this constructor also takes a name, which is read from
                  // the probe before the probe is replaced.
                  objBase = new ListLabelDomDesignerObject( objBase.Name, this.DomItem[i] );
                  break;
              }
              break;
          case "ReportContainer":
            objBase = new ListLabelDomObjectReportContainer( this.DomItem[i] );
            break;
          case "Crosstab":
            objBase = new ListLabelDomObjectCrosstab( this.DomItem[i] );
            break;
          case "Chart":
            objBase = new ListLabelDomObjectChart( this.DomItem[i] );
            break;
        }
        // Whatever objBase ends up as (specialized or probe) is inserted at i, keeping DomItem
        // order.
        this.Insert( i, objBase );
      }
    }

    internal void Insert(int index, ListLabelDomObjectBase obj)
    {
      this.List.Insert( index, obj );
    }

    /// <summary>
    /// Returns the first object whose Name equals objectName (case-sensitive) or null. A duplicate
    /// name hides every later object with that name from this lookup.
    /// </summary>
    protected ListLabelDomObjectBase GetObject( string objectName )
    {
      foreach ( ListLabelDomObjectBase obj in this )
      {
        if ( obj.Name == objectName )
          return obj;
      }
      return null;
    }

    /// <summary>
    /// Typed view of entry i.
    /// </summary>
    public ListLabelDomObjectBase this[int index]
    {
      get
      {
        return (ListLabelDomObjectBase)this.List[ index ];
      }
    }

    /// <summary>
    /// Name lookup through GetObject; returns null for a name that is not present.
    /// </summary>
    public ListLabelDomObjectBase this[string objectName]
    {
      get
      {
        return GetObject( objectName );
      }
    }
    #region CodeDom

    // Diese Methode wird vom Designer aufgerufen, wenn ein Layout erzeugt wird ( codeGen )
    // und fügt seinen CodeDom-Code der includierenden Klasse hinzu.
    // Es werden alle enthaltenen DomObjekte aufgerufen.
    internal override void GenerateCode( System.CodeDom.CodeMemberMethod method,
      string prefix, ref System.Collections.Hashtable objectNames )
    {
      // Alle enthaltenen Objkete schreiben
      base.GenerateCode(method, prefix, ref objectNames);

      // When the caller passes no name table, link code is skipped entirely; only the base class's
      // per-object code is produced.
      if ( objectNames != null )
      {
        // Hier wird der Code generiert, der für alle links notwendig ist
        // Alle Objekte durchsuchen
        foreach ( ListLabelDomObjectBase obj in this )
        {
          // A LinkId of 0 is skipped, so only objects with a nonzero LinkId reach the link step.
          if ( obj.LinkId != 0 ) 
          {
            // objectNames maps object IDs to the names used in the generated code. Both the
            // object's own ID and its LinkId are resolved through it.
            object objectName = ListLabelCodeDomHelper.GetObjectNameFromID( ref objectNames, obj.Id );
            object parentName = ListLabelCodeDomHelper.GetObjectNameFromID( ref objectNames, obj.LinkId );
            // Looks the mode up again by Id. Since obj comes from this collection, the scan finds
            // obj itself, or an earlier entry sharing its Id.
            int linkMode = GetLinkMode(obj.Id);
            // A link is written only if both names resolve and the mode is not negative. Example:
            // Id 5, LinkId 3, both in the table, LinkMode 2 gives one WriteLinkToMethod call. If 3
            // has no entry, parentName is null and nothing is written.
            if (objectName != null && parentName != null && linkMode >= 0)
            {
              ListLabelCodeDomHelper.WriteLinkToMethod(method, objectName, parentName, linkMode);
            }
          }
        }
      }
    }
    #endregion

    /// <summary>
    /// Linear scan by Id that returns the LinkMode of the first match. It returns -1 when no item
    /// has that Id, which GenerateCode treats as "no link".
    /// </summary>
    internal int GetLinkMode(int objectId)
    {
      int retVal = -1;
      foreach (ListLabelDomObjectBase item in this)
      {
        if (item.Id == objectId)
        {
          retVal = item.LinkMode;
          break;
        }
      }
      return retVal;
    }

    /// <summary>
    /// Typed enumerator, so foreach yields ListLabelDomObjectBase.
    /// </summary>
    public ListLabelDomObjectBaseEnumerator GetEnumerator()
    {
      return new ListLabelDomObjectBaseEnumerator(this);
    }

    /// <summary>
    /// Each AddNew method passes this collection to the matching object constructor and returns the
    /// result. None of them call Insert. There is no AddNew for crosstab, chart or designer
    /// objects, although InitializeList can create those.
    /// </summary>
    public ListLabelDomObjectBarcode AddNewBarcode()
    {
     return new ListLabelDomObjectBarcode(this);
    }
    public ListLabelDomObjectEllipse AddNewEllipse()
    {
      return new ListLabelDomObjectEllipse(this);
    }
    public ListLabelDomObjectDrawing AddNewDrawing()
    {
      return new ListLabelDomObjectDrawing(this);
    }
    public ListLabelDomObjectHtml AddNewHtml()
    {
     return new ListLabelDomObjectHtml(this);
    }
    public ListLabelDomObjectInputButton AddNewInputButton()
    {
      return new ListLabelDomObjectInputButton(this);
    }
    public ListLabelDomObjectInputCheckbox AddNewInputCheckbox()
    {
      return new ListLabelDomObjectInputCheckbox(this);
    }
    public ListLabelDomObjectInputCombobox AddNewInputCombobox()
    {
      return new ListLabelDomObjectInputCombobox(this);
    }
    public ListLabelDomObjectInputEdit AddNewInputEdit()
    {
      return new ListLabelDomObjectInputEdit(this);
    }
    public ListLabelDomObjectLine AddNewLine()
    {
      return new ListLabelDomObjectLine(this);
    }
    public ListLabelDomObjectRectangle AddNewRectangle()
    {
      return new ListLabelDomObjectRectangle(this);
    }
    public ListLabelDomObjectReportContainer AddNewReportContainer()
    {
      return new ListLabelDomObjectReportContainer(this);
    }
    public ListLabelDomObjectRtf AddNewRtf()
    {
      return new ListLabelDomObjectRtf(this);
    }
    public ListLabelDomObjectText AddNewText()
    {
      return new ListLabelDomObjectText(this);
    }
    public ListLabelDomObjectTemplate AddNewTemplate()
    {
      return new ListLabelDomObjectTemplate(this);
    }

    /// <summary>
    /// Wraps the inherited enumeration and casts Current to ListLabelDomObjectBase. Specialized
    /// wrappers pass the cast because InitializeList stores them as that base type.
    /// </summary>
    public class ListLabelDomObjectBaseEnumerator : System.Collections.IEnumerator
    {
      private System.Collections.IEnumerator baseEnumerator;
      private System.Collections.IEnumerable temp;

      internal ListLabelDomObjectBaseEnumerator(ListLabelDomCollectionObjectBases mappings)
      {
        this.temp = (System.Collections.IEnumerable)(mappings);
        this.baseEnumerator = temp.GetEnumerator();
      }

      public ListLabelDomObjectBase Current
      {
        get 
        {
          return ( ListLabelDomObjectBase ) this.baseEnumerator.Current;
        }
      }

      object System.Collections.IEnumerator.Current
      {
        get
        {
          return this.baseEnumerator.Current;
        }
      }

      public bool MoveNext()
      {
        return this.baseEnumerator.MoveNext();
      }

      bool System.Collections.IEnumerator.MoveNext()
      {
        return this.baseEnumerator.MoveNext();
      }

      public void Reset()
      {
        this.baseEnumerator.Reset();
      }

      void System.Collections.IEnumerator.Reset()
      {
        this.baseEnumerator.Reset();
      }
    }
  }

  /// <summary>
  /// Collection of sub-items, each wrapped as a table, crosstab or chart class according to its
  /// ObjectType.
  /// </summary>
  public class ListLabelDomCollectionSubItemBases : ListLabelDomCollectionBase
  {
    internal ListLabelDomCollectionSubItemBases( ListLabelDomItem item )
      : base( item )
    {
    }

    /// <summary>
    /// Builds one entry per DomItem child in order, choosing the wrapper class from the child's
    /// ObjectType.
    /// </summary>
    protected override void InitializeList()
    {
      this.Clear();
      int count = this.DomItem.ItemCount;
      for ( int i = 0; i < count; i++ )
      {
        // Probe wrapper with an empty name, used to read ObjectType. Types other than Table,
        // Crosstab and Chart keep it as the stored entry.
        ListLabelDomSubItemBase subItem = new ListLabelDomSubItemBase( String.Empty, this.DomItem[i] );
        switch ( subItem.ObjectType )
        {
          case "Table":
            subItem = new ListLabelDomSubItemTable( this.DomItem[i] );
            break;
          case "Crosstab":
            subItem = new ListLabelDomSubItemCrosstab( this.DomItem[i] );
            break;
          case "Chart":
            subItem = new ListLabelDomSubItemChart( this.DomItem[i] );
            break;
        }
        // Stores the specialized or generic wrapper at position i, matching DomItem[i].
        this.Insert( i, subItem);
      }
    }

    internal void Insert(int index, ListLabelDomSubItemBase obj)
    {
      this.List.Insert( index, obj );
    }

    /// <summary>
    /// First sub-item whose Name equals itemName (case-sensitive), or null if there is none.
    /// </summary>
    private ListLabelDomSubItemBase GetItem(string itemName)
    {
      foreach ( ListLabelDomSubItemBase subItem in this )
      {
        if ( subItem.Name == itemName )
          return subItem;
      }
      return null;
    }

    public ListLabelDomSubItemBase this[int index]
    {
      get
      {
        return (ListLabelDomSubItemBase)this.List[ index ];
      }
    }

    public ListLabelDomSubItemBase this[string itemName]
    {
      get
      {
        return GetItem(itemName);
      }
    }

    public ListLabelDomSubItemTable AddNewTable()
    {
      return new ListLabelDomSubItemTable(this);
    }
    /// <summary>
    /// The chart type is passed through to the new sub-item's constructor together with this
    /// collection.
    /// </summary>
    public ListLabelDomSubItemChart AddNewChart( LlChartType type )
    {
      return new ListLabelDomSubItemChart( type, this );
    }
    public ListLabelDomSubItemCrosstab AddNewCrosstab()
    {
      return new ListLabelDomSubItemCrosstab(this);
    }

    /// <summary>
    /// Typed enumerator, so foreach yields ListLabelDomSubItemBase.
    /// </summary>
    public ListLabelDomTableItemBaseEnumerator GetEnumerator()
    {
      return new ListLabelDomTableItemBaseEnumerator(this);
    }

    /// <summary>
    /// Forwards to the inherited enumeration with a cast to ListLabelDomSubItemBase. The
    /// IEnumerable cast keeps the constructor from calling back into the typed GetEnumerator.
    /// </summary>
    public class ListLabelDomTableItemBaseEnumerator : System.Collections.IEnumerator
    {
      private System.Collections.IEnumerator baseEnumerator;
      private System.Collections.IEnumerable temp;

      internal ListLabelDomTableItemBaseEnumerator(ListLabelDomCollectionSubItemBases mappings)
      {
        this.temp = (System.Collections.IEnumerable)(mappings);
        this.baseEnumerator = temp.GetEnumerator();
      }

      public ListLabelDomSubItemBase Current
      {
        get 
        {
          return ( ListLabelDomSubItemBase ) this.baseEnumerator.Current;
        }
      }

      object System.Collections.IEnumerator.Current
      {
        get
        {
          return this.baseEnumerator.Current;
        }
      }

      public bool MoveNext()
      {
        return this.baseEnumerator.MoveNext();
      }

      bool System.Collections.IEnumerator.MoveNext()
      {
        return this.baseEnumerator.MoveNext();
      }

      public void Reset()
      {
        this.baseEnumerator.Reset();
      }

      void System.Collections.IEnumerator.Reset()
      {
        this.baseEnumerator.Reset();
      }
    }
  }



  /// <summary>
  /// Shared base for the five table-line collections. It supplies one Insert that accepts any
  /// ListLabelDomTableLineBase, while each subclass supplies InitializeList and its typed access.
  /// </summary>
  public abstract class ListLabelDomCollectionTableLinesBase : ListLabelDomCollectionBase
  {
    internal ListLabelDomCollectionTableLinesBase( ListLabelDomItem item )
      : base( item )
    {
    }
    /// <summary>
    /// Because this Insert takes the base line type, the subclasses' casts to their own line type
    /// hold only as long as each subclass inserts its own kind.
    /// </summary>
    internal void Insert(int index, ListLabelDomTableLineBase obj)
    {
      this.List.Insert( index, obj );
    }
  }


  /// <summary>
  /// Collection of ListLabelDomTableLineData wrappers, one per DomItem child.
  /// </summary>
  public class ListLabelDomCollectionTableLinesData : ListLabelDomCollectionTableLinesBase
  {
    internal ListLabelDomCollectionTableLinesData( ListLabelDomItem item )
      : base( item )
    {
    }

    /// <summary>
    /// Clears, then inserts one data line per child at positions 0..ItemCount-1.
    /// </summary>
    protected override void InitializeList()
    {
      this.Clear();
      int count = this.DomItem.ItemCount;
      for ( int i = 0; i < count;  i++ )
      {
        ListLabelDomTableLineData tableData = new ListLabelDomTableLineData( this.DomItem[i] );
        this.Insert( i, tableData );
      }
    }

    /// <summary>
    /// Returns the first data line with a matching Name (case-sensitive), or null when none
    /// matches.
    /// </summary>
    private ListLabelDomTableLineData GetItem(string itemName)
    {
      foreach ( ListLabelDomTableLineData tableData in this )
      {
        if ( tableData.Name == itemName )
          return tableData;
      }
      return null;
    }

    /// <summary>
    /// Cast holds because InitializeList inserts only ListLabelDomTableLineData.
    /// </summary>
    public ListLabelDomTableLineData this[int index]
    {
      get
      {
        return (ListLabelDomTableLineData)this.List[ index ];
      }
    }

    public ListLabelDomTableLineData this[string itemName]
    {
      get
      {
        return GetItem(itemName);
      }
    }

    public ListLabelDomTableLineDataEnumerator GetEnumerator()
    {
      return new ListLabelDomTableLineDataEnumerator(this);
    }
    /// <summary>
    /// Passes this collection to the ListLabelDomTableLineData constructor; nothing is inserted
    /// here.
    /// </summary>
    public ListLabelDomTableLineData AddNew()
    {
      return new ListLabelDomTableLineData(this);
    }
    /// <summary>
    /// Forwards to the inherited enumeration and casts Current to ListLabelDomTableLineData.
    /// </summary>
    public class ListLabelDomTableLineDataEnumerator : System.Collections.IEnumerator
    {
      private System.Collections.IEnumerator baseEnumerator;
      private System.Collections.IEnumerable temp;

      internal ListLabelDomTableLineDataEnumerator(ListLabelDomCollectionTableLinesData mappings)
      {
        this.temp = (System.Collections.IEnumerable)(mappings);
        this.baseEnumerator = temp.GetEnumerator();
      }

      public ListLabelDomTableLineData Current
      {
        get 
        {
          return ( ListLabelDomTableLineData ) this.baseEnumerator.Current;
        }
      }

      object System.Collections.IEnumerator.Current
      {
        get
        {
          return this.baseEnumerator.Current;
        }
      }

      public bool MoveNext()
      {
        return this.baseEnumerator.MoveNext();
      }

      bool System.Collections.IEnumerator.MoveNext()
      {
        return this.baseEnumerator.MoveNext();
      }

      public void Reset()
      {
        this.baseEnumerator.Reset();
      }

      void System.Collections.IEnumerator.Reset()
      {
        this.baseEnumerator.Reset();
      }
    }
  }

  /// <summary>
  /// Collection of ListLabelDomTableLineHeader wrappers, one per DomItem child.
  /// </summary>
  public class ListLabelDomCollectionTableLinesHeader : ListLabelDomCollectionTableLinesBase
  {
    internal ListLabelDomCollectionTableLinesHeader( ListLabelDomItem item )
      : base( item )
    {
    }

    /// <summary>
    /// Full rebuild: clears, then inserts one header line per child in child order.
    /// </summary>
    protected override void InitializeList()
    {
      this.Clear();
      int count = this.DomItem.ItemCount;
      for ( int i = 0; i < count;  i++ )
      {
        ListLabelDomTableLineHeader tableHeader = new ListLabelDomTableLineHeader( this.DomItem[i] );
        this.Insert( i, tableHeader );
      }
    }

    /// <summary>
    /// First header line whose Name matches (case-sensitive) or null; later duplicates are
    /// unreachable by name.
    /// </summary>
    private ListLabelDomTableLineHeader GetItem(string itemName)
    {
      foreach ( ListLabelDomTableLineHeader tableHeader in this )
      {
        if ( tableHeader.Name == itemName )
          return tableHeader;
      }
      return null;
    }

    public ListLabelDomTableLineHeader this[int index]
    {
      get
      {
        return (ListLabelDomTableLineHeader)this.List[ index ];
      }
    }

    public ListLabelDomTableLineHeader this[string itemName]
    {
      get
      {
        return GetItem(itemName);
      }
    }

    public ListLabelDomTableLineHeaderEnumerator GetEnumerator()
    {
      return new ListLabelDomTableLineHeaderEnumerator(this);
    }
    /// <summary>
    /// Passes this collection to the ListLabelDomTableLineHeader constructor without inserting.
    /// </summary>
    public ListLabelDomTableLineHeader AddNew()
    {
      return new ListLabelDomTableLineHeader(this);
    }
    /// <summary>
    /// Typed wrapper over the inherited enumeration for header lines.
    /// </summary>
    public class ListLabelDomTableLineHeaderEnumerator : System.Collections.IEnumerator
    {
      private System.Collections.IEnumerator baseEnumerator;
      private System.Collections.IEnumerable temp;

      internal ListLabelDomTableLineHeaderEnumerator(ListLabelDomCollectionTableLinesHeader mappings)
      {
        this.temp = (System.Collections.IEnumerable)(mappings);
        this.baseEnumerator = temp.GetEnumerator();
      }

      public ListLabelDomTableLineHeader Current
      {
        get 
        {
          return ( ListLabelDomTableLineHeader ) this.baseEnumerator.Current;
        }
      }

      object System.Collections.IEnumerator.Current
      {
        get
        {
          return this.baseEnumerator.Current;
        }
      }

      public bool MoveNext()
      {
        return this.baseEnumerator.MoveNext();
      }

      bool System.Collections.IEnumerator.MoveNext()
      {
        return this.baseEnumerator.MoveNext();
      }

      public void Reset()
      {
        this.baseEnumerator.Reset();
      }

      void System.Collections.IEnumerator.Reset()
      {
        this.baseEnumerator.Reset();
      }
    }
  }

  /// <summary>
  /// Collection of ListLabelDomTableLineFooter wrappers, one per DomItem child.
  /// </summary>
  public class ListLabelDomCollectionTableLinesFooter : ListLabelDomCollectionTableLinesBase
  {
    internal ListLabelDomCollectionTableLinesFooter( ListLabelDomItem item )
      : base( item )
    {
    }

    /// <summary>
    /// Clears, then rebuilds with one footer line per child, so repeated calls do not duplicate
    /// entries.
    /// </summary>
    protected override void InitializeList()
    {
      this.Clear();
      int count = this.DomItem.ItemCount;
      for ( int i = 0; i < count;  i++ )
      {
        ListLabelDomTableLineFooter tableFooter = new ListLabelDomTableLineFooter( this.DomItem[i] );
        this.Insert( i, tableFooter );
      }
    }

    /// <summary>
    /// Linear name search that returns the first match or null.
    /// </summary>
    private ListLabelDomTableLineFooter GetItem(string itemName)
    {
      foreach ( ListLabelDomTableLineFooter tableFooter in this )
      {
        if ( tableFooter.Name == itemName )
          return tableFooter;
      }
      return null;
    }

    public ListLabelDomTableLineFooter this[int index]
    {
      get
      {
        return (ListLabelDomTableLineFooter)this.List[ index ];
      }
    }

    public ListLabelDomTableLineFooter this[string itemName]
    {
      get
      {
        return GetItem(itemName);
      }
    }

    public ListLabelDomTableLineFooterEnumerator GetEnumerator()
    {
      return new ListLabelDomTableLineFooterEnumerator(this);
    }
    /// <summary>
    /// Passes this collection to the ListLabelDomTableLineFooter constructor without inserting.
    /// </summary>
    public ListLabelDomTableLineFooter AddNew()
    {
      return new ListLabelDomTableLineFooter(this);
    }
    /// <summary>
    /// Typed wrapper over the inherited enumeration for footer lines.
    /// </summary>
    public class ListLabelDomTableLineFooterEnumerator : System.Collections.IEnumerator
    {
      private System.Collections.IEnumerator baseEnumerator;
      private System.Collections.IEnumerable temp;

      internal ListLabelDomTableLineFooterEnumerator(ListLabelDomCollectionTableLinesFooter mappings)
      {
        this.temp = (System.Collections.IEnumerable)(mappings);
        this.baseEnumerator = temp.GetEnumerator();
      }

      public ListLabelDomTableLineFooter Current
      {
        get 
        {
          return ( ListLabelDomTableLineFooter ) this.baseEnumerator.Current;
        }
      }

      object System.Collections.IEnumerator.Current
      {
        get
        {
          return this.baseEnumerator.Current;
        }
      }

      public bool MoveNext()
      {
        return this.baseEnumerator.MoveNext();
      }

      bool System.Collections.IEnumerator.MoveNext()
      {
        return this.baseEnumerator.MoveNext();
      }

      public void Reset()
      {
        this.baseEnumerator.Reset();
      }

      void System.Collections.IEnumerator.Reset()
      {
        this.baseEnumerator.Reset();
      }
    }
  }

  /// <summary>
  /// Collection of ListLabelDomTableLineGroupHeader wrappers, one per DomItem child.
  /// </summary>
  public class ListLabelDomCollectionTableLinesGroupHeader : ListLabelDomCollectionTableLinesBase
  {
    internal ListLabelDomCollectionTableLinesGroupHeader( ListLabelDomItem item )
      : base( item )
    {
    }

    /// <summary>
    /// Clears, then inserts one group header per child at index i, keeping child order.
    /// </summary>
    protected override void InitializeList()
    {
      this.Clear();
      int count = this.DomItem.ItemCount;
      for ( int i = 0; i < count;  i++ )
      {
        ListLabelDomTableLineGroupHeader group = new ListLabelDomTableLineGroupHeader( this.DomItem[i] );
        this.Insert( i, group );
      }
    }

    /// <summary>
    /// First group header with a matching Name, or null.
    /// </summary>
    private ListLabelDomTableLineGroupHeader GetItem(string itemName)
    {
      foreach ( ListLabelDomTableLineGroupHeader group in this )
      {
        if ( group.Name == itemName )
          return group;
      }
      return null;
    }

    public ListLabelDomTableLineGroupHeader this[int index]
    {
      get
      {
        return (ListLabelDomTableLineGroupHeader)this.List[ index ];
      }
    }

    public ListLabelDomTableLineGroupHeader this[string itemName]
    {
      get
      {
        return GetItem(itemName);
      }
    }

    public ListLabelDomTableLineGroupHeaderEnumerator GetEnumerator()
    {
      return new ListLabelDomTableLineGroupHeaderEnumerator(this);
    }
    /// <summary>
    /// Passes this collection to the ListLabelDomTableLineGroupHeader constructor without
    /// inserting.
    /// </summary>
    public ListLabelDomTableLineGroupHeader AddNew()
    {
      return new ListLabelDomTableLineGroupHeader(this);
    }
    /// <summary>
    /// Typed wrapper over the inherited enumeration for group header lines.
    /// </summary>
    public class ListLabelDomTableLineGroupHeaderEnumerator : System.Collections.IEnumerator
    {
      private System.Collections.IEnumerator baseEnumerator;
      private System.Collections.IEnumerable temp;

      internal ListLabelDomTableLineGroupHeaderEnumerator(ListLabelDomCollectionTableLinesGroupHeader mappings)
      {
        this.temp = (System.Collections.IEnumerable)(mappings);
        this.baseEnumerator = temp.GetEnumerator();
      }

      public ListLabelDomTableLineGroupHeader Current
      {
        get 
        {
          return ( ListLabelDomTableLineGroupHeader ) this.baseEnumerator.Current;
        }
      }

      object System.Collections.IEnumerator.Current
      {
        get
        {
          return this.baseEnumerator.Current;
        }
      }

      public bool MoveNext()
      {
        return this.baseEnumerator.MoveNext();
      }

      bool System.Collections.IEnumerator.MoveNext()
      {
        return this.baseEnumerator.MoveNext();
      }

      public void Reset()
      {
        this.baseEnumerator.Reset();
      }

      void System.Collections.IEnumerator.Reset()
      {
        this.baseEnumerator.Reset();
      }
    }
  }

  /// <summary>
  /// Collection of ListLabelDomTableLineGroupFooter wrappers, one per DomItem child.
  /// </summary>
  public class ListLabelDomCollectionTableLinesGroupFooter : ListLabelDomCollectionTableLinesBase
  {
    internal ListLabelDomCollectionTableLinesGroupFooter( ListLabelDomItem item )
      : base( item )
    {
    }

    /// <summary>
    /// Clears, then inserts one group footer per child at index i. An ItemCount of 0 leaves the
    /// list empty.
    /// </summary>
    protected override void InitializeList()
    {
      this.Clear();
      int count = this.DomItem.ItemCount;
      for ( int i = 0; i < count;  i++ )
      {
        ListLabelDomTableLineGroupFooter group = new ListLabelDomTableLineGroupFooter( this.DomItem[i] );
        this.Insert( i, group );
      }
    }

    /// <summary>
    /// First group footer with a matching Name (case-sensitive), or null.
    /// </summary>
    private ListLabelDomTableLineGroupFooter GetItem(string itemName)
    {
      foreach ( ListLabelDomTableLineGroupFooter group in this )
      {
        if ( group.Name == itemName )
          return group;
      }
      return null;
    }

    public ListLabelDomTableLineGroupFooter this[int index]
    {
      get
      {
        return (ListLabelDomTableLineGroupFooter)this.List[ index ];
      }
    }

    public ListLabelDomTableLineGroupFooter this[string itemName]
    {
      get
      {
        return GetItem(itemName);
      }
    }

    public ListLabelDomTableLineGroupFooterEnumerator GetEnumerator()
    {
      return new ListLabelDomTableLineGroupFooterEnumerator(this);
    }
    /// <summary>
    /// Passes this collection to the ListLabelDomTableLineGroupFooter constructor without
    /// inserting.
    /// </summary>
    public ListLabelDomTableLineGroupFooter AddNew()
    {
      return new ListLabelDomTableLineGroupFooter(this);
    }
    /// <summary>
    /// Typed wrapper over the inherited enumeration for group footer lines. As in the other
    /// enumerators, both MoveNext and both Reset members share one inner position.
    /// </summary>
    public class ListLabelDomTableLineGroupFooterEnumerator : System.Collections.IEnumerator
    {
      private System.Collections.IEnumerator baseEnumerator;
      private System.Collections.IEnumerable temp;

      internal ListLabelDomTableLineGroupFooterEnumerator(ListLabelDomCollectionTableLinesGroupFooter mappings)
      {
        this.temp = (System.Collections.IEnumerable)(mappings);
        this.baseEnumerator = temp.GetEnumerator();
      }

      public ListLabelDomTableLineGroupFooter Current
      {
        get 
        {
          return ( ListLabelDomTableLineGroupFooter ) this.baseEnumerator.Current;
        }
      }

      object System.Collections.IEnumerator.Current
      {
        get
        {
          return this.baseEnumerator.Current;
        }
      }

      public bool MoveNext()
      {
        return this.baseEnumerator.MoveNext();
      }

      bool System.Collections.IEnumerator.MoveNext()
      {
        return this.baseEnumerator.MoveNext();
      }

      public void Reset()
      {
        this.baseEnumerator.Reset();
      }

      void System.Collections.IEnumerator.Reset()
      {
        this.baseEnumerator.Reset();
      }
    }
  }

}
