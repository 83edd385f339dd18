using System.CodeDom;
using System.Drawing;

namespace evrilix.ListLabel14.Dom
{
    /// <summary>
    /// Used to retrieve or set font properties of objects. 
    /// </summary>
    public class ListLabelDomPropertyFont : ListLabelDomItem
    {
        /// <summary>
        /// Like the other property wrappers, this view shares the parent and handle of the given
        /// item. SetFont below writes every value as text: flags as "True" or "False", the face
        /// name in double quotes, and the size in the invariant culture, so 10.5 points becomes
        /// "10.5" and never "10,5". It leaves Color and Width untouched, since a Font carries
        /// neither.
        /// </summary>
        internal ListLabelDomPropertyFont(ListLabelDomItem item) : base(item.Parent, item.Handle) { }
        /// <summary>
        /// Describes the font of an object which is based on a particular System.Drawing.Font object.
        /// </summary>
        /// <param name="newFont">The System.Drawing.Font object used to set the font properties.</param>
        public void SetFont(Font newFont)
        {
            // Bold
            Bold = (newFont.Bold ? "True" : "False");

            // Italic
            Italic = (newFont.Italic ? "True" : "False");

            // Strikeout
            Strikeout = (newFont.Strikeout ? "True" : "False");

            // Underline
            Underline = (newFont.Underline ? "True" : "False");

            // Character set
            GdiCharSet = newFont.GdiCharSet.ToString();

            // Font Name
            FaceName = "\"" + newFont.FontFamily.Name + "\"";

            // Font size
            Size = newFont.SizeInPoints.ToString(System.Globalization.CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Determines whether the text is displayed using a bold typeface.
        /// </summary>
        public string Bold
        {
            // Returns the raw text of the node. SetFont stores "True" or "False" here, not a bool.
            get
            {
                return GetProperty("Bold");
            }
            set
            {
                SetProperty("Bold", value);
            }
        }

        /// <summary>
        /// Color of the font.
        /// </summary>
        public string Color
        {
            get { return GetProperty("Color"); }
            set { SetProperty("Color", value); }
        }

        /// <summary>
        /// Name of the font. If the font isn’t be found, the font instance with the nearest name is used (i.e. “Courrier” is used instead of “Courrier New”). If no font at all can be found, a default font is used.
        /// </summary>
        public string FaceName
        {
            get { return GetProperty("FaceName"); }
            // SetFont passes the family name inside double quotes, unlike the other values it
            // sets.
            set { SetProperty("FaceName", value); }
        }

        /// <summary>
        /// Windows character set of the font.
        /// </summary>
        public string GdiCharSet
        {
            // SetFont stores the character set byte as a decimal string, so a value of 0 becomes
            // "0".
            get { return GetProperty("GdiCharSet"); }
            set { SetProperty("GdiCharSet", value); }
        }

        /// <summary>
        /// Determines whether the text is displayed using an italic typeface.
        /// </summary>
        public string Italic
        {
            get { return GetProperty("Italic"); }
            set { SetProperty("Italic", value); }
        }

        /// <summary>
        /// The size of the font in points.
        /// </summary>
        public string Size
        {
            get { return GetProperty("Size"); }
            set { SetProperty("Size", value); }
        }

        /// <summary>
        /// Determines whether the text includes a line through it.
        /// </summary>
        public string Strikeout
        {
            // The DOM key is spelled "StrikeOut" with a capital O, unlike the property name. Keep
            // that spelling in both get and set.
            get { return GetProperty("StrikeOut"); }
            set { SetProperty("StrikeOut", value); }
        }

        /// <summary>
        /// Determines whether the text is displayed with an underline.
        /// </summary>
        public string Underline
        {
            get { return GetProperty("Underline"); }
            set { SetProperty("Underline", value); }
        }

        /// <summary>
        /// (Reserved)
        /// </summary>
        public string Width
        {
            get { return GetProperty("Width"); }
            set { SetProperty("Width", value); }
        }
    }

    /// <summary>
    /// Used for backgrounds. See also <see cref="evrilix.ListLabel14.Dom.ListLabelDomPropertyFont"> ListLabelDomPropertyFont</see>.
    /// </summary>
    public class ListLabelDomPropertyFontExt : ListLabelDomPropertyFont
    {
        internal ListLabelDomPropertyFontExt(ListLabelDomItem item) : base(item) { }

        /// <summary>
        /// If “True”, the background object will be printed on background only. In this case the foreground must be provided by some other objects, which are located on a level above the background objects. This is true for table lines, table cells, or section lines when adding a background..
        /// If the items “FillPattern” are (1) Class, (2) Data line alignment, or (3) Zebra, the property “Default” must be set to “True”.
        /// </summary>
        public string Default
        {
            get { return GetProperty("Default"); }
            set { SetProperty("Default", value); }
        }
    }
}
