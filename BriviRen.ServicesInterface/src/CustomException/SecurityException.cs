/*
 * Records a denied operation, the operator code and a detail text, which also becomes the base
 * message. ViewModelBase throws it with an empty detail when a permission check fails.
 */
using System;

namespace BriviRen.ServicesInterface.CustomException
{
    public class SecurityException : Exception
    {
        public string OperationName { get; private set; }
        public string OperatorCode { get; private set; }
        public string Description { get; private set; }
        public SecurityException() { }

        public SecurityException(String p_strOperationName, String p_strOperatorCode, String p_strDescription)
            : base(p_strDescription)
        {
            OperationName = p_strOperationName;
            OperatorCode = p_strOperatorCode;
            Description = p_strDescription;
        }
        public override String ToString()
        {
            // Replaces the default message-and-stack text; the operator code fills the slot
            // labelled operator name.
            return String.Format("Operator name [{0}] does not allow executing operation [{1}], detail [{2}]",
            OperatorCode, OperationName, Description);
        }
    }
}
