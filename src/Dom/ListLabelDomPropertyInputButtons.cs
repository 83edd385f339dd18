using System;
using System.CodeDom;

namespace evrilix.ListLabel14.Dom
{
    /// <summary>
    /// Specifies verification rules for the “Product Nr.” input edit in the Nwind demo report. Please see also the help topic “Input Fields and Buttons” part of the Knowledge Base in the online help.  
    /// </summary>
    public class ListLabelDomPropertyInputEditVerification : ListLabelDomItem
    {
        /// <summary>
        /// Shares Parent and Handle with the given item.
        /// </summary>
        internal ListLabelDomPropertyInputEditVerification(ListLabelDomItem item) : base(item.Parent, item.Handle) { }

        /// <summary>
        /// Regular expression for verification.
        /// </summary>
        public string MatchPattern
        {
            // Stored and returned as the raw pattern string, with no validation here.
            get { return GetProperty("MatchPattern"); }
            set { SetProperty("MatchPattern", value); }
        }

        /// <summary>
        /// A message that will be displayed upon a validation failure.
        /// </summary>
        public string ValidationFailedHint
        {
            get { return GetProperty("ValidationFailedHint"); }
            set { SetProperty("ValidationFailedHint", value); }
        }
    }

    /// <summary>
    /// Used to get or set properties of input buttons. It is a base class for special purpose classes. 
    /// </summary>
    public class ListLabelDomPropertyInputButtonActionBase : ListLabelDomItem
    {
        /// <summary>
        /// The base initializer runs first, so Parent and Handle are set before ActionType is read.
        /// Wrapping an item in a subclass therefore switches the button to that subclass's action.
        /// </summary>
        internal ListLabelDomPropertyInputButtonActionBase(string actionType, ListLabelDomItem item) : base(item.Parent, item.Handle)
        {
            // Action is written only when it differs, so wrapping a button that already has this
            // action changes nothing. The check is an exact string comparison with the stored
            // value.
            if (this.ActionType != actionType)
            {
                this.ActionType = actionType;
            }
        }

        /// <summary>
        /// Leaves Action as it is, for reading a button without changing its action.
        /// </summary>
        internal ListLabelDomPropertyInputButtonActionBase(ListLabelDomItem item) : base(item.Parent, item.Handle) { }

        /// <summary>
        /// Retrieves or sets the type of action for the input button.
        /// Setting it will automatically assign the appropriate action type object.
        /// </summary>
        internal string ActionType
        {
            // Internal, so outside callers can change the action only by constructing one of the
            // action subclasses.
            get { return GetProperty("Action"); }
            set { SetProperty("Action", value); }
        }
    }

    /// <summary>
    /// Used to get or set action properties specific to a input button action sendto. This act opens the web mail dialog.     
    /// </summary>
    public class ListLabelDomPropertyInputButtonActionSendTo : ListLabelDomPropertyInputButtonActionBase
    {
        /// <summary>
        /// Action code "0" is written unless the button already has it.
        /// </summary>
        internal ListLabelDomPropertyInputButtonActionSendTo(ListLabelDomPropertyInputButtonActionBase item)
            : base("0" /* SendTo */, item)
        {
        }

        /// <summary>
        /// Specifies the file format used for the mail output.
        /// </summary>
        public string Format
        {
            // Each action class prefixes its property names with its action, for example "SendTo".
            // Format here and Format in SaveAs therefore map to different underlying properties.
            get { return GetProperty("SendToFormat"); }
            set { SetProperty("SendToFormat", value); }
        }

        /// <summary>
        /// A string with semicolon separated mail addresses used to send a hidden carbon copy of the output to. Use an empty string (a blank) to set to no recipients.
        /// </summary>
        public string BCC
        {
            // All addresses are passed as one semicolon-separated string. Per the summary, a blank
            // clears the recipients.
            get { return GetProperty("SendToBCC"); }
            set { SetProperty("SendToBCC", value); }
        }

        /// <summary>
        /// Mail body.
        /// </summary>
        public string Body
        {
            get { return GetProperty("SendToBody"); }
            set { SetProperty("SendToBody", value); }
        }

        /// <summary>
        /// A string with semicolon separated mail addresses used to send a carbon copy of the output to. Use an empty string (a blank) to set to no recipients.
        /// </summary>
        public string CC
        {
            get { return GetProperty("SendToCC"); }
            set { SetProperty("SendToCC", value); }
        }

        /// <summary>
        /// Set this to “True”, if you want to display a Windows default mail message box each time a mail has to be sent. Blind mails will not be supported any more.
        /// </summary>
        public string ShowDialog
        {
            get { return GetProperty("SendToShowDialog"); }
            set { SetProperty("SendToShowDialog", value); }
        }

        /// <summary>
        /// Mail subject.
        /// </summary>
        public string Subject
        {
            get { return GetProperty("SendToSubject"); }
            set { SetProperty("SendToSubject", value); }
        }

        /// <summary>
        /// A string with semicolon separated mail addresses.
        /// </summary>
        public string To
        {
            get { return GetProperty("SendToTo"); }
            set { SetProperty("SendToTo", value); }
        }
    }

    /// <summary>
    /// Used to get or set action properties specific to a input button action saveas. This act opens a save as dialog for saving the report output.         
    /// </summary>
    public class ListLabelDomPropertyInputButtonActionSaveAs : ListLabelDomPropertyInputButtonActionBase
    {
        /// <summary>
        /// Unlike SendTo, this constructor is public. Building it on a button rewrites that
        /// button's Action to "1" if it differs.
        /// </summary>
        public ListLabelDomPropertyInputButtonActionSaveAs(ListLabelDomPropertyInputButtonActionBase item)
            : base("1" /* SaveAs */, item)
        {
        }

        /// <summary>
        /// Default filename for output. If empty, then “LL.{extension}” is used.
        /// </summary>
        public string Filename
        {
            // Per the summary, an empty value means "LL.{extension}" is used as the file name.
            get { return GetProperty("SaveAsFilename"); }
            set { SetProperty("SaveAsFilename", value); }
        }

        /// <summary>
        /// Default output format. If empty, the first specified file format will be used. If no output formats were specified the button will not be created.
        /// </summary>
        public string Format
        {
            get { return GetProperty("SaveAsFormat"); }
            set { SetProperty("SaveAsFormat", value); }
        }

        /// <summary>
        /// Set this to “True”, if you want to display a Windows default save as dialog each time. The file name and target directory will be preset depending on the parameters above. If “False”, the file format and name will be generated automatically as far as possible. They will not be shown on-screen.
        /// </summary>
        public string ShowDialog
        {
            get { return GetProperty("SaveAsShowDialog"); }
            set { SetProperty("SaveAsShowDialog", value); }
        }
    }

    /// <summary>
    /// Used to get or set action properties specific to a input button action http post. This act posts the report output to a HTTP server, thereby triggering an action there. This is useful for web integration tasks.      
    /// </summary>
    public class ListLabelDomPropertyInputButtonActionHttpPost : ListLabelDomPropertyInputButtonActionBase
    {
        /// <summary>
        /// Building this on a button rewrites its Action to "2" if it differs.
        /// </summary>
        public ListLabelDomPropertyInputButtonActionHttpPost(ListLabelDomPropertyInputButtonActionBase item)
            : base("2" /* HTTPPOST */, item)
        {
        }

        /// <summary>
        /// Additional values to be posted in the http request.
        /// </summary>
        public string ExtraFields
        {
            // Passed as one string, unchanged.
            get { return GetProperty("HTTPPostExtraFields"); }
            set { SetProperty("HTTPPostExtraFields", value); }
        }

        /// <summary>
        /// The web address (URL) of the page to post the http request to.
        /// </summary>
        public string Url
        {
            get { return GetProperty("HTTPPostURL"); }
            set { SetProperty("HTTPPostURL", value); }
        }
    }

    /// <summary>
    /// Used to get or set action properties specific to a input button action link. This act is useful for hyperlink.        
    /// </summary>
    public class ListLabelDomPropertyInputButtonActionLink : ListLabelDomPropertyInputButtonActionBase
    {
        /// <summary>
        /// Building this on a button rewrites its Action to "3" if it differs.
        /// </summary>
        public ListLabelDomPropertyInputButtonActionLink(ListLabelDomPropertyInputButtonActionBase item)
            : base("3" /* LINK */, item)
        {
        }

        /// <summary>
        /// The web address (URL) of the page to follow.
        /// </summary>
        public string Url
        {
            get { return GetProperty("LinkURL"); }
            set { SetProperty("LinkURL", value); }
        }
    }
}
