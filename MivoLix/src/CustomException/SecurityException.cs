/*
 * Exception describing a refused operation by holding its operation name, operator code and
 * description. The description is also passed to the base Message. ToString combines all three
 * fields into one sentence.
 */
using System;

namespace MivoLix.CustomException
{
    class SecurityException : Exception
    {
        public string OperationName { get; private set; }
        public string OperatorCode { get; private set; }
        public string Description { get; private set; }

        /// <summary>
        /// With this constructor OperationName, OperatorCode and Description all stay null.
        /// </summary>
        public SecurityException() : base()
        {
        }

        public SecurityException(string p_strOperationName, string p_strOperatorCode, string p_strDescription) : base(p_strDescription)
        {
            OperationName = p_strOperationName;
            OperatorCode = p_strOperatorCode;
            Description = p_strDescription;
        }

        public override string ToString()
        {
            // This override replaces Exception.ToString, so the text carries no stack trace or
            // inner exception. It shows OperatorCode under the label "Operator name".
            return string.Format("Operator name [{0}] does not allow executing operation [{1}], detail [{2}]", OperatorCode, OperationName, Description);
        }
    }
}
