/*
 * Turns the engine's return values into exceptions. CheckReturn passes results through unless they
 * are error codes, fetches the engine's text for the code and throws a subclass picked by the
 * code, or the base class for any code without its own type. ErrorText opens a short-lived core
 * only to ask for that text and falls back to a generic message when the native library or its
 * entry point is missing. The subclasses add no members; they let callers catch particular codes
 * by type, while catching LLException catches them all.
 */
using System;

namespace evrilix.ListLabel14
{
    /// <summary>
    /// An error reported by the List &amp; Label engine; the classes below stand for the error codes the component handles by name.
    /// </summary>
    [Serializable]
    public class LLException : Exception
    {
        /// <summary>
        /// Stays 0 when the message-only constructor is used.
        /// </summary>
        private int m_ErrorCode;

        public LLException(string message) : base(message) { }

        public LLException(string message, int errorCode) : base(message)
        {
            m_ErrorCode = errorCode;
        }

        /// <summary>
        /// The engine's error code (LL_ERR_...), 0 where the exception was raised by the component itself.
        /// </summary>
        public int ErrorCode
        {
            get { return m_ErrorCode; }
        }

        /// <summary>
        /// Returns a return value of the engine unchanged unless it is an error code, for which it throws the matching exception. The warnings LL_WRN_REPEAT_DATA and LL_WRN_TABLECHANGE are no errors.
        /// </summary>
        public static int CheckReturn(int returnValue)
        {
            // A count such as 3 is returned as 3; any negative value other than the two warnings
            // falls through to the throw below.
            if (returnValue >= 0 || returnValue == LL.LL_WRN_REPEAT_DATA || returnValue == LL.LL_WRN_TABLECHANGE)
                return returnValue;

            // The text is fetched once before the switch, so whichever type is thrown carries the
            // same message and the original code.
            string message = ErrorText(returnValue);
            switch (returnValue)
            {
                case LlConst.LL_ERR_PARAMETER: throw new LL_Parameter_Exception(message, returnValue);
                case LlConst.LL_ERR_CFGNOTFOUND: throw new LL_CfgNotFound_Exception(message, returnValue);
                case LlConst.LL_ERR_EXPRESSION: throw new LL_Expression_Exception(message, returnValue);
                case LlConst.LL_ERR_CANNOTCREATETEMPFILE: throw new LL_CannotCreateTempFile_Exception(message, returnValue);
                case LlConst.LL_ERR_NODESTINATION: throw new LL_NoDestination_Exception(message, returnValue);
                // A case label needs a constant, which is why LL_ERR_NODATA is declared as const
                // in this class.
                case LL_ERR_NODATA: throw new LL_NoData_Exception(message, returnValue);
                case LlConst.LL_ERR_UNKNOWNPROPERTY: throw new LL_UnknownProperty_Exception(message, returnValue);
                case LlConst.LL_ERR_INVALIDOPERATION: throw new LL_InvalidOperation_Exception(message, returnValue);
                // Any code not listed here still throws, as a plain LLException keeping its code
                // in ErrorCode.
                default: throw new LLException(message, returnValue);
            }
        }

        /// <summary>
        /// The data source holds no data or no table of the given data member (not in LlConst).
        /// </summary>
        internal const int LL_ERR_NODATA = -55;

        /// <summary>
        /// Creates and disposes a separate core for each lookup, so it does not depend on any job
        /// the caller holds.
        /// </summary>
        private static string ErrorText(int errorCode)
        {
            string text = string.Empty;
            try
            {
                // The using block disposes the core even when the text lookup throws.
                using (LlCore core = new LlCore())
                    text = core.LlGetErrortext(errorCode);
            }
            catch (DllNotFoundException) { }
            catch (EntryPointNotFoundException) { }

            // When no text came back, the message is built from the code, so for -55 it ends in
            // "error -55".
            return text.Length != 0 ? text : string.Format("List & Label error {0}", errorCode);
        }
    }

    [Serializable]
    public class LL_Parameter_Exception : LLException
    {
        public LL_Parameter_Exception(string message) : base(message) { }
        public LL_Parameter_Exception(string message, int errorCode) : base(message, errorCode) { }
    }

    [Serializable]
    public class LL_CfgNotFound_Exception : LLException
    {
        public LL_CfgNotFound_Exception(string message) : base(message) { }
        public LL_CfgNotFound_Exception(string message, int errorCode) : base(message, errorCode) { }
    }

    [Serializable]
    public class LL_Expression_Exception : LLException
    {
        public LL_Expression_Exception(string message) : base(message) { }
        public LL_Expression_Exception(string message, int errorCode) : base(message, errorCode) { }
    }

    [Serializable]
    public class LL_CannotCreateTempFile_Exception : LLException
    {
        public LL_CannotCreateTempFile_Exception(string message) : base(message) { }
        public LL_CannotCreateTempFile_Exception(string message, int errorCode) : base(message, errorCode) { }
    }

    [Serializable]
    public class LL_NoDestination_Exception : LLException
    {
        public LL_NoDestination_Exception(string message) : base(message) { }
        public LL_NoDestination_Exception(string message, int errorCode) : base(message, errorCode) { }
    }

    [Serializable]
    public class LL_NoData_Exception : LLException
    {
        public LL_NoData_Exception(string message) : base(message) { }
        public LL_NoData_Exception(string message, int errorCode) : base(message, errorCode) { }
    }

    [Serializable]
    public class LL_UnknownProperty_Exception : LLException
    {
        /// <summary>
        /// This type has only the constructor that takes a code, so it cannot be created without
        /// one.
        /// </summary>
        public LL_UnknownProperty_Exception(string message, int errorCode) : base(message, errorCode) { }
    }

    [Serializable]
    public class LL_InvalidOperation_Exception : LLException
    {
        public LL_InvalidOperation_Exception(string message) : base(message) { }
        public LL_InvalidOperation_Exception(string message, int errorCode) : base(message, errorCode) { }
    }

    /// <summary>
    /// CheckReturn maps no code to this type, and its only constructor leaves ErrorCode at 0.
    /// </summary>
    [Serializable]
    public class LL_NoWebDesigner_Exception : LLException
    {
        public LL_NoWebDesigner_Exception(string message) : base(message) { }
    }
}
