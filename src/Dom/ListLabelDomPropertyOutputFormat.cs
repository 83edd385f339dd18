using System;
using System.CodeDom;
using System.Collections;

namespace evrilix.ListLabel14.Dom
{
    #region base classes

    /// <summary>
    /// Used to retrieve or set formater options for a text field.
    /// </summary>
    public class ListLabelDomPropertyOutputFormatterBase : ListLabelDomItem
    {
        /// <summary>
        /// Constructing a typed formatter over a node also writes to it: when the node's
        /// FormatterType differs, it is overwritten with the given one, so wrapping a DOUBLE node
        /// as a DATE formatter turns the node into a DATE formatter. The base constructor runs
        /// first, so Parent and Handle are already set when FormatterType is read.
        /// </summary>
        internal ListLabelDomPropertyOutputFormatterBase(string formatterType, ListLabelDomItem item)
            : base(item.Parent, item.Handle) { if (this.FormatterType != formatterType) { this.FormatterType = formatterType; } }

        /// <summary>
        /// Keeps whatever FormatterType the node already has. Use this overload to look at a
        /// formatter without changing its type.
        /// </summary>
        internal ListLabelDomPropertyOutputFormatterBase(ListLabelDomItem item) : base(item.Parent, item.Handle) { }

        /// <summary>
        /// Every typed property key is built from this value: "CURRENCY" plus ".CountOfDecimals"
        /// gives "CURRENCY.CountOfDecimals". Keys therefore follow the node's current type, not the
        /// C# class.
        /// </summary>
        internal string FormatterType
        {
            get { return GetProperty("FormatterType"); }
            set { SetProperty("FormatterType", value); }
        }

        #region Code Generation

        internal override void GenerateCode(CodeMemberMethod method, string prefix, Hashtable objectNames)
        {
            // An empty type or "GENERIC" emits nothing at all, neither a variable nor any property
            // statements. FormatterType is read from the node again on each comparison.
            if (FormatterType != String.Empty && FormatterType != "GENERIC")
            {
                // The name obtained here, not the incoming prefix, is passed on to the base class.
                // Property statements are therefore generated against the newly declared variable.
                var objectName = ListLabelCodeDomHelper.GetObjectName(this, ref objectNames, true);
                var variableStatement = ListLabelCodeDomHelper.DeclareVariable(
                    this.ToString(), objectName, prefix, null);

                method.Statements.Add(variableStatement);
                base.GenerateCode(method, objectName, objectNames);
            }
        }

        #endregion

        #region Support System Cloneable
        public override void CopyFrom(ListLabelDomItem source)
        {
            // When the types differ, this node first takes the source's FormatterType and is then
            // copied through a cast wrapper for that type, so typed properties land under the new
            // prefix. With equal types the base copy is used directly.
            if (!ListLabelDomHelper.ObjectsAreOfEqualType(source, this))
            {
                // If the source is not a formatter, the as cast yields null and reading
                // FormatterType throws a NullReferenceException. The type is assigned before
                // SafeFormatterCast, so the cast sees the node with the source's type.
                this.FormatterType = (source as ListLabelDomPropertyOutputFormatterBase).FormatterType;
                var safeFormatter = ListLabelDomHelper.SafeFormatterCast(this);
                safeFormatter.CopyFrom(source);
            }
            else
            {
                base.CopyFrom(source);
            }
        }
        #endregion
    }


    #endregion

    #region Doouble

    /// <summary>
    /// A formatter used to format numeric fields.
    /// </summary>
    public class ListLabelDomPropertyOutputFormatterDouble : ListLabelDomPropertyOutputFormatterBase
    {
        /// <summary>
        /// This public constructor is fixed to "DOUBLE". The internal overload lets Currency reuse
        /// all numeric properties under its own type name.
        /// </summary>
        public ListLabelDomPropertyOutputFormatterDouble(ListLabelDomPropertyOutputFormatterBase item)
            : this("DOUBLE", item) { }

        internal ListLabelDomPropertyOutputFormatterDouble(string formatterType, ListLabelDomItem item)
            : base(formatterType, item) { }


        /// <summary>
        /// Gets or sets the count of decimals displayed after the decimal character.
        /// </summary>
        public string CountOfDecimals
        {
            get { return GetProperty(FormatterType + ".CountOfDecimals"); }
            set { SetProperty(FormatterType + ".CountOfDecimals", value); }
        }


        /// <summary>
        /// Gets or sets the character type (0=none, 1=period, 2=comma) used to separate the decimal char from pre-decimal chars.
        /// </summary>
        public string DecimalSeparatorCharType
        {
            get { return GetProperty(FormatterType + ".DecimalSeparatorCharType"); }
            set { SetProperty(FormatterType + ".DecimalSeparatorCharType", value); }
        }

        /// <summary>
        /// Gets or sets the value describing handling of 0 values (true/false=show/hide the formatted value).
        /// </summary>
        public string EmptyStringIfZero
        {
            get { return GetProperty(FormatterType + ".EmptyStringIfZero"); }
            set { SetProperty(FormatterType + ".EmptyStringIfZero", value); }
        }

        /// <summary>
        /// Gets or sets the value that determines whether zeros are added before the decimal separator (true/false=add/no).
        /// </summary>
        public string ForceZeroBeforeDecimalSeparator
        {
            get { return GetProperty(FormatterType + ".ForceZeroBeforeDecimalSeparator"); }
            set { SetProperty(FormatterType + ".ForceZeroBeforeDecimalSeparator", value); }
        }

        /// <summary>
        /// Gets or sets the value that determines if/how negative values are shown (0=disabled, 1=enabled).
        /// </summary>
        public string NegativeFormatType
        {
            get { return GetProperty(FormatterType + ".NegativeFormatType"); }
            set { SetProperty(FormatterType + ".NegativeFormatType", value); }
        }

        /// <summary>
        /// Gets or sets the character type (0=none, 1=period, 2=comma, 3=space, 4="'" sign, 5=apostrophe) that shows the starts of a new row (seen from the decimal separator).
        /// </summary>
        public string ThousandsSeparatorCharType
        {
            get { return GetProperty(FormatterType + ".ThousandsSeparatorCharType"); }
            set { SetProperty(FormatterType + ".ThousandsSeparatorCharType", value); }
        }

        /// <summary>
        /// Gets or sets the value that determines whether values are formatted exponentialy.
        /// </summary>
        public string ExponentialFormat
        {
            get { return GetProperty(FormatterType + ".ExponentialFormat"); }
            set { SetProperty(FormatterType + ".ExponentialFormat", value); }
        }


        /// <summary>
        /// Gets or sets the value that must be added after the value (that is not zero), not specified for doubles.
        /// </summary>
        public string Units
        {
            get
            {
                // Returns an empty string when the node has no Units entry for this type, rather
                // than asking for a missing key. The setter writes without that check.
                if (!PropertyExists(FormatterType + ".Units"))
                {
                    return String.Empty;
                }
                return GetProperty(FormatterType + ".Units");
            }
            set { SetProperty(FormatterType + ".Units", value); }
        }

    }

    /// <summary>
    /// A formatter used to format currency values.
    /// </summary>
    public class ListLabelDomPropertyOutputFormatterCurrency : ListLabelDomPropertyOutputFormatterDouble
    {
        /// <summary>
        /// Passes "CURRENCY" to the Double base, so every inherited property is keyed under
        /// "CURRENCY." instead of "DOUBLE.".
        /// </summary>
        public ListLabelDomPropertyOutputFormatterCurrency(ListLabelDomPropertyOutputFormatterBase item)
            : base("CURRENCY", item) { }

        /// <summary>
        /// Gets or sets the value of the currency symbol used for the formatted numerical string.
        /// </summary>
        public string CurrencySymbol
        {
            get { return GetProperty(FormatterType + ".CurrencySymbol"); }
            set { SetProperty(FormatterType + ".CurrencySymbol", value); }
        }

        /// <summary>
        /// Gets or sets the value that determines if/where positive values are shown (0=off, 1=before, 2=after).
        /// </summary>
        public string PositiveFormatType
        {
            get { return GetProperty(FormatterType + ".PositiveFormatType"); }
            set { SetProperty(FormatterType + ".PositiveFormatType", value); }
        }

        /// <summary>
        /// Only for compatibility with double. “Units” is not a property of a currency formatter, a string is always returned. 
        /// </summary>
        public new string Units
        {
            // Units is hidden with new, not overridden. Only a reference typed as the currency
            // formatter gets an empty string and a discarded set. Through a
            // ListLabelDomPropertyOutputFormatterDouble reference, the base Units runs and reads
            // or writes "CURRENCY.Units".
            get
            {
                return String.Empty;
            }
            // Assignments are discarded, and no key is written on the node.
            set { }
        }
    }
    #endregion

    #region Date

    /// <summary>
    /// Used to format date values to one of the predefined formats.
    /// </summary>
    public class ListLabelDomPropertyOutputFormatterDate : ListLabelDomPropertyOutputFormatterBase
    {
        /// <summary>
        /// Fixes the type to "DATE", so the keys become "DATE.FormatTemplate" and
        /// "DATE.FormatType".
        /// </summary>
        public ListLabelDomPropertyOutputFormatterDate(ListLabelDomPropertyOutputFormatterBase item)
            : base("DATE", item) { }

        /// <summary>
        /// Sets the parsing format for the input date value. If the date is stored as string in the output medium, you must specify the exact parsing information for correct date parsing.
        /// </summary>
        public string FormatTemplate
        {
            get { return GetProperty(FormatterType + ".FormatTemplate"); }
            set { SetProperty(FormatterType + ".FormatTemplate", value); }
        }


        /// <summary>
        /// Sets the output data format (language independent!): 
        /// DEFAULTDATE = 0,   (language dependent default date)
        /// SHORTTIME = 1,     (short time)
        /// TIMEWOSEC = 2,     (time without seconds)
        /// TIMEWSEC = 3,      (time with seconds)
        /// TIMEWMSEC = 4,     (time with milliseconds)       
        /// LONGTIMEWOSEC = 5, (long time without seconds)
        /// LONGTIMEWSEC = 6,  (long time with seconds)
        /// SHORTDATE = 7,     (short date)
        /// DATEWOSEC = 8,     (date without seconds)
        /// DATEWSEC = 9,      (date with seconds)
        /// LONGDATEWOSEC = 10,(long date without seconds)
        /// LONGDATEWSEC = 11, (long date with seconds)
        /// DATETIMEWOSEC = 12,(date and time without seconds)
        /// DATETIMEWSEC = 13, (date and time with seconds)
        /// WEEKDAY = 14,      (weekday)
        /// WEEKDAYWDATE = 15, (weekday with date)
        /// FULLDATE = 16      (short date time with seconds)
        /// </summary>
        public string FormatType
        {
            get { return GetProperty(FormatterType + ".FormatType"); }
            set { SetProperty(FormatterType + ".FormatType", value); }
        }
    }

    #endregion

    #region DateTime

    /// <summary>
    /// Used to permit to switch date and time format independently.
    /// </summary>
    public class ListLabelDomPropertyDateTimeFormat : ListLabelDomItem
    {
        /// <summary>
        /// No formatter type is involved here: the item is already the "Date" or "Time" child of a
        /// DATETIME formatter, so the keys carry no prefix. Unlike the formatter constructors, this
        /// one never writes to the node.
        /// </summary>
        public ListLabelDomPropertyDateTimeFormat(ListLabelDomItem item) : base(item.Parent, item.Handle) { }

        /// <summary>
        /// Always set this value to DATEFORMATUSER (1024).
        /// </summary>
        public string FormatTemplate
        {
            get { return GetProperty("FormatTemplate"); }
            set { SetProperty("FormatTemplate", value); }
        }

        /// <summary>
        /// A very special format template, used for date and time combined formatters only! This property overrides the FormatTemplate property - it specifies the date only part of the format template.
        /// If <see cref="evrilix.ListLabel14.Dom.ListLabelDomPropertyOutputFormatterDateTime.Time">ListLabelDomPropertyOutputFormatterDateTime.Time</see> is the formatter for the FormatTemplate content! On the same way as the property time, please see the help for valid values of that property.
        /// </summary>
        public string FormatType
        {
            get { return GetProperty("FormatType"); }
            set { SetProperty("FormatType", value); }
        }
    }

    /// <summary>
    /// Used to format date/time values.
    /// </summary>
    public class ListLabelDomPropertyOutputFormatterTime : ListLabelDomPropertyOutputFormatterBase
    {
        /// <summary>
        /// Uses the type "TIME", and both FormatTemplate and FormatType are keyed under it.
        /// </summary>
        public ListLabelDomPropertyOutputFormatterTime(ListLabelDomPropertyOutputFormatterBase item)
            : base("TIME", item) { }

        /// <summary>
        /// Sets the output data format (language independent!): 
        /// DEFAULTDATE = 0,   (language dependend default date)
        /// SHORTTIME = 1,     (short time)
        /// TIMEWOSEC = 2,     (time without seconds)
        /// TIMEWSEC = 3,      (time with seconds)
        /// TIMEWMSEC = 4,     (time with milliseconds)       
        /// LONGTIMEWOSEC = 5, (long time without seconds)
        /// LONGTIMEWSEC = 6,  (long time with seconds)
        /// SHORTDATE = 7,     (short date)
        /// DATEWOSEC = 8,     (date without seconds)
        /// DATEWSEC = 9,      (date with seconds)
        /// LONGDATEWOSEC = 10,(long date without seconds)
        /// LONGDATEWSEC = 11, (long date with seconds)
        /// DATETIMEWOSEC = 12,(date and time without seconds)
        /// DATETIMEWSEC = 13, (date and time with seconds)
        /// WEEKDAY = 14,      (weekday)
        /// WEEKDAYWDATE = 15, (weekday with date)
        /// FULLDATE = 16      (short date time with seconds)
        /// </summary>
        public string FormatTemplate
        {
            get { return GetProperty(FormatterType + ".FormatTemplate"); }
            set { SetProperty(FormatterType + ".FormatTemplate", value); }
        }

        /// <summary>
        /// Used to specify the output format. You should use the ‘FormatTemplate’ property if possible, because it is more easy to set.
        /// For more information about this property, please see the online help.
        /// </summary>
        public string FormatType
        {
            get { return GetProperty(FormatterType + ".FormatType"); }
            set { SetProperty(FormatterType + ".FormatType", value); }
        }
    }

    /// <summary>
    /// Used to format date/time values with a combined date and time formatter. 
    /// </summary>
    public class ListLabelDomPropertyOutputFormatterDateTime : ListLabelDomPropertyOutputFormatterBase
    {
        /// <summary>
        /// Uses the type "DATETIME". Date and Time read the children "DATETIME.Date" and
        /// "DATETIME.Time".
        /// </summary>
        public ListLabelDomPropertyOutputFormatterDateTime(ListLabelDomPropertyOutputFormatterBase item)
            : base("DATETIME", item) { }

        /// <summary>
        /// Retrieves/sets options for formatting the date portion of the data value. 
        /// </summary>
        public ListLabelDomPropertyDateTimeFormat Date
        {
            get
            {
                // A new wrapper is built on every access. It holds no state of its own, so
                // settings made through it go to the child node.
                return new ListLabelDomPropertyDateTimeFormat(GetObject(FormatterType + ".Date"));
            }
        }

        /// <summary>
        /// Retrieves/sets options for formatting the time portion of the data value.
        /// </summary>
        public ListLabelDomPropertyDateTimeFormat Time
        {
            get
            {
                return new ListLabelDomPropertyDateTimeFormat(GetObject(FormatterType + ".Time"));
            }
        }

        /// <summary>
        /// Sets the connection text of the date and time string value.
        /// Separator inserted between date and time.
        /// </summary>
        public string Separator
        {
            get { return GetProperty(FormatterType + ".Separator"); }
            set { SetProperty(FormatterType + ".Separator", value); }
        }

        /// <summary>
        /// Define if the time portion will be formatted first.
        /// </summary>
        public string TimeAtLeft
        {
            get { return GetProperty(FormatterType + ".TimeAtLeft"); }
            set { SetProperty(FormatterType + ".TimeAtLeft", value); }
        }

    }

    #endregion

    #region Percentage

    /// <summary>
    /// Used to retrieve or set properties of the ‘Pecentage’ formater.
    /// </summary>
    public class ListLabelDomPropertyOutputFormatterPercentage : ListLabelDomPropertyOutputFormatterBase
    {
        /// <summary>
        /// Not derived from the Double formatter, although it repeats most of its properties. It
        /// has no Units, and its keys start with "PERCENTAGE.".
        /// </summary>
        public ListLabelDomPropertyOutputFormatterPercentage(ListLabelDomPropertyOutputFormatterBase item)
            : base("PERCENTAGE", item) { }

        /// <summary>
        /// Gets or sets the count of decimals displayed after the decimal character.
        /// </summary>
        public string CountOfDecimals
        {
            get { return GetProperty(FormatterType + ".CountOfDecimals"); }
            set { SetProperty(FormatterType + ".CountOfDecimals", value); }
        }


        /// <summary>
        /// Gets or sets the character type (0=none, 1=period, 2=comma) used to separate the decimal char from pre-decimal chars.
        /// </summary>
        public string DecimalSeparatorCharType
        {
            get { return GetProperty(FormatterType + ".DecimalSeparatorCharType"); }
            set { SetProperty(FormatterType + ".DecimalSeparatorCharType", value); }
        }

        /// <summary>
        /// Gets or sets the value describing handling of 0 values (true/false=show/hide the formatted value).
        /// </summary>
        public string EmptyStringIfZero
        {
            get { return GetProperty(FormatterType + ".EmptyStringIfZero"); }
            set { SetProperty(FormatterType + ".EmptyStringIfZero", value); }
        }

        /// <summary>
        /// Gets or sets the value that determines whether zeros are added before the decimal separator (true/false=add/no).
        /// </summary>
        public string ForceZeroBeforeDecimalSeparator
        {
            get { return GetProperty(FormatterType + ".ForceZeroBeforeDecimalSeparator"); }
            set { SetProperty(FormatterType + ".ForceZeroBeforeDecimalSeparator", value); }
        }

        /// <summary>
        /// Gets or sets the value that determines if/how negative values are shown (0=disabled, 1=enabled).
        /// </summary>
        public string NegativeFormatType
        {
            get { return GetProperty(FormatterType + ".NegativeFormatType"); }
            set { SetProperty(FormatterType + ".NegativeFormatType", value); }
        }

        /// <summary>
        /// Gets or sets the character type (0=none, 1=period, 2=comma, 3=space, 4="'" sign, 5=apostrophe) that shows the starts of a new row (seen from the decimal separator).
        /// </summary>
        public string ThousandsSeparatorCharType
        {
            get { return GetProperty(FormatterType + ".ThousandsSeparatorCharType"); }
            set { SetProperty(FormatterType + ".ThousandsSeparatorCharType", value); }
        }
    }
    #endregion

    #region Degree

    /// <summary>
    /// Used to format angles.
    /// </summary>
    public class ListLabelDomPropertyOutputFormatterDegree : ListLabelDomPropertyOutputFormatterBase
    {
        /// <summary>
        /// Uses the type "DEGREE", so FormatType is stored under "DEGREE.FormatType".
        /// </summary>
        public ListLabelDomPropertyOutputFormatterDegree(ListLabelDomPropertyOutputFormatterBase item)
            : base("DEGREE", item) { }

        /// <summary>
        /// Sets the count of decimals displayed after the decimal character.
        /// </summary>
        public string CountOfDecimals
        {
            get { return GetProperty(FormatterType + ".CountOfDecimals"); }
            set { SetProperty(FormatterType + ".CountOfDecimals", value); }
        }

        /// <summary>
        /// Sets the character type (0=none, 1=period, 2=comma) used to separate the decimal char from pre-decimal chars.
        /// </summary>
        public string DecimalSeparatorCharType
        {
            get { return GetProperty(FormatterType + ".DecimalSeparatorCharType"); }
            set { SetProperty(FormatterType + ".DecimalSeparatorCharType", value); }
        }


        /// <summary>
        /// Sets the value describing handling of 0 values: True or False to show or hide the formatted value.
        /// </summary>
        public string EmptyStringIfZero
        {
            get { return GetProperty(FormatterType + ".EmptyStringIfZero"); }
            set { SetProperty(FormatterType + ".EmptyStringIfZero", value); }
        }

        /// <summary>
        /// Determines wether decimal is displayed (0) or in format deg″min′sec (1).
        /// </summary>
        public string FormatType
        {
            get { return GetProperty(FormatterType + ".FormatType"); }
            set { SetProperty(FormatterType + ".FormatType", value); }
        }

        /// <summary>
        /// Sets the input format of the value (0=decimal, 1=deg″min′sec, 2=deg.min’sec”).
        /// </summary>
        public string InputDataType
        {
            get { return GetProperty(FormatterType + ".InputDataType"); }
            set { SetProperty(FormatterType + ".InputDataType", value); }
        }


        /// <summary>
        /// If True, omit degrees or minutes if they are zero.
        /// </summary>
        public string OmitEmptyParts
        {
            get { return GetProperty(FormatterType + ".OmitEmptyParts"); }
            set { SetProperty(FormatterType + ".OmitEmptyParts", value); }
        }
    }
    #endregion

    #region DateTimeDiff

    /// <summary>
    /// Used to format difference between two DateTime values. 
    /// </summary>
    public class ListLabelDomPropertyOutputFormatterDateTimeDiff : ListLabelDomPropertyOutputFormatterBase
    {
        /// <summary>
        /// The type name is "DATEDIFF", not "DATETIMEDIFF", which is the key prefix used below.
        /// </summary>
        public ListLabelDomPropertyOutputFormatterDateTimeDiff(ListLabelDomPropertyOutputFormatterBase item)
            : base("DATEDIFF", item) { }

        /// <summary>
        /// Also Deprecated: The difference formatter has changed the meaning. Please see the current online help for details.
        /// </summary>
        public string FormatType
        {
            // The property is named FormatType, but its key is "DATEDIFF.FormatTemplate". Changing
            // the key would point it at a different entry.
            get { return GetProperty(FormatterType + ".FormatTemplate"); }
            set { SetProperty(FormatterType + ".FormatTemplate", value); }
        }
    }
    #endregion
}
