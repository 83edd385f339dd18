/*
 * Maps the notification names that the component's callback handling uses onto the engine's
 * command, notification, info and query constants, so incoming numbers can be matched under one
 * naming scheme. The class only holds constants and cannot be created.
 */
namespace evrilix.ListLabel14
{
    /// <summary>
    /// Notification numbers and return codes the component reads. The values are those of LlConst
    /// where it has them (LL_CMND_..., LL_NTFY_..., LL_INFO_...); the engine stand-in in stubs/ mirrors them.
    /// </summary>
    public sealed class LL
    {
        /// <summary>
        /// The private constructor and the sealed modifier keep the class from being created or
        /// derived from.
        /// </summary>
        private LL() { }

        /// <summary>
        /// These are const, so their values are built into every assembly that reads them; a change
        /// in LlConst reaches callers only when they are rebuilt.
        /// </summary>
        public const int LL_NTFY_DRAWUSEROBJEVENT = LlConst.LL_CMND_DRAW_USEROBJ;
        public const int LL_NTFY_DEFINEUSEROBJEVENT = LlConst.LL_CMND_EDIT_USEROBJ;
        public const int LL_NTFY_DRAWTABLELINE = LlConst.LL_CMND_TABLELINE;
        public const int LL_NTFY_DRAWTABLEFIELD = LlConst.LL_CMND_TABLEFIELD;
        public const int LL_NTFY_EVALUATEXTERNAL = LlConst.LL_CMND_EVALUATE;
        public const int LL_NTFY_DRAWOBJEVENT = LlConst.LL_CMND_OBJECT;
        public const int LL_NTFY_DRAWPAGEEVENT = LlConst.LL_CMND_PAGE;
        public const int LL_NTFY_DRAWPROJECTEVENT = LlConst.LL_CMND_PROJECT;
        public const int LL_NTFY_SHOWHELP = LlConst.LL_CMND_HELP;
        public const int LL_NTFY_ENABLEMENUEVENT = LlConst.LL_CMND_ENABLEMENU;
        public const int LL_NTFY_MODIFYMENUEVENT = LlConst.LL_CMND_MODIFYMENU;
        public const int LL_NTFY_SELECTMENUEVENT = LlConst.LL_CMND_SELECTMENU;
        public const int LL_NTFY_GETDESIGNERVIEWERBUTTONSTATE = LlConst.LL_CMND_GETVIEWERBUTTONSTATE;
        public const int LL_NTFY_VARIABLEHELPTEXT = LlConst.LL_CMND_VARHELPTEXT;
        /// <summary>
        /// The LL_NTFY_ prefix here does not tell the engine's category: this value and some below
        /// come from LL_INFO_, LL_NTFY_ or LL_QUERY_ constants rather than LL_CMND_.
        /// </summary>
        public const int LL_NTFY_INFOMETER = LlConst.LL_INFO_METER;
        public const int LL_NTFY_DESIGNERVIEWERBUTTONPRESSED = LlConst.LL_NTFY_VIEWERBTNCLICKED;
        public const int LL_NTFY_HOSTPRINTER = LlConst.LL_CMND_HOSTPRINTER;
        public const int LL_NTFY_EXPRESSIONERROR = LlConst.LL_NTFY_EXPRERROR;
        public const int LL_NTFY_CHANGEDCPROPERTIESCREATE = LlConst.LL_CMND_CHANGE_DCPROPERTIES_CREATE;
        public const int LL_NTFY_CHANGEDCPROPERTIESDOC = LlConst.LL_CMND_CHANGE_DCPROPERTIES_DOC;
        public const int LL_NTFY_CHANGEDCPROPERTIESPAGE = LlConst.LL_CMND_CHANGE_DCPROPERTIES_PAGE;
        public const int LL_NTFY_PRINTJOBINFO = LlConst.LL_INFO_PRINTJOBSUPERVISION;
        public const int LL_NTFY_SAVEFILENAME = LlConst.LL_CMND_SAVEFILENAME;
        public const int LL_NTFY_PROJECTLOADED = LlConst.LL_NTFY_PROJECTLOADED;
        public const int LL_NTFY_DESIGNERGETACTIONSTATE = LlConst.LL_QUERY_DESIGNERACTIONSTATE;
        public const int LL_NTFY_FAILSFILTER = LlConst.LL_NTFY_FAILSFILTER;
        /// <summary>
        /// Being a plain literal, this value does not follow any change in LlConst and has to be
        /// kept in step by hand.
        /// </summary>
        public const int LL_NTFY_DESIGNERPRINTJOB = 72;     // not in LlConst

        /// <summary>
        /// LLException.CheckReturn returns these two values unchanged instead of throwing, so a
        /// caller can react to them as ordinary results.
        /// </summary>
        public const int LL_WRN_REPEAT_DATA = LlConst.LL_WRN_REPEAT_DATA;
        public const int LL_WRN_TABLECHANGE = LlConst.LL_WRN_TABLECHANGE;
    }
}
