using System.CodeDom;

namespace evrilix.ListLabel14.Dom
{
    /// <summary>
    /// Used to describe the file used as a drawing. See also <see cref="evrilix.ListLabel14.Dom.ListLabelDomPropertyDrawingContents"> ListLabelDomPropertyDrawingContents</see>.
    /// </summary>
    public class ListLabelDomPropertyDrawingFileInfo : ListLabelDomItem
    {
        /// <summary>
        /// Shares Parent and Handle with the given item, so this wrapper and its source address the
        /// same object.
        /// </summary>
        internal ListLabelDomPropertyDrawingFileInfo(ListLabelDomItem item) : base(item.Parent, item.Handle) { }

        /// <summary>
        ///  The filename of the drawing file (usually in 'listlabel format' or 'listlabel text format').
        /// </summary>
        public string Filename
        {
            get { return GetProperty("Filename"); }
            set { SetProperty("Filename", value); }
        }

        /// <summary>
        /// If “True” the filename is relative to the path of the list & label report. Please note that the path displayed on a ReportDesigner will be the path of the list & label report.
        /// </summary>
        public string FilenameIsRelative
        {
            get { return GetProperty("FilenameIsRelative"); }
            // A string flag, "True" or "False", not a bool.
            set { SetProperty("FilenameIsRelative", value); }
        }
    }

    /// <summary>
    /// Used to retrieve the contents of a drawing (a file embedded as image content). 
    /// </summary>
    public class ListLabelDomPropertyDrawingContents : ListLabelDomItem
    {
        /// <summary>
        /// Shares Parent and Handle with the given item.
        /// </summary>
        internal ListLabelDomPropertyDrawingContents(ListLabelDomItem item) : base(item.Parent, item.Handle) { }

        /// <summary>
        /// Always set the mode to ‘DATAVIEWFIELD’.
        /// </summary>
        public string Mode
        {
            // The setter accepts any string. The mode named in the summary is not enforced here.
            get { return GetProperty("Mode"); }
            set { SetProperty("Mode", value); }
        }

        /// <summary>
        /// Formula used to display the drawing. 
        /// </summary>
        public string Formula
        {
            get { return GetProperty("Formula"); }
            set { SetProperty("Formula", value); }
        }

        /// <summary>
        /// Socalled variable used to display the drawing. It is an alternative to the property "Formula", however it is recommended to use only one of them to specify a image.
        /// </summary>
        public string Variable
        {
            // Formula and Variable are separate properties. Setting one does not clear the other.
            get { return GetProperty("Variable"); }
            set { SetProperty("Variable", value); }
        }

        /// <summary>
        /// Returns information about the drawing, such as file name and a flag that describes whether the filename is relative.
        /// </summary>
        public ListLabelDomPropertyDrawingFileInfo FileInfo
        {
            get
            {
                // A new FileInfo wrapper is built on every read, not cached.
                return new ListLabelDomPropertyDrawingFileInfo(GetObject("FileInfo"));
            }
        }

        /// <summary>
        /// Similar to the other objects, the PropertyDisplay object allows to retrieve or modify content dependent display properties in DataView drawings.
        /// </summary>
        public ListLabelDomPropertyDisplay Display
        {
            get
            {
                // A new Display wrapper is built on every read, not cached.
                return new ListLabelDomPropertyDisplay(GetObject("Display"));
            }
        }
    }
}
