// Stand-in for Enterprise Library 5 Exception Handling Application Block: only the members this code base calls.
using System;

namespace Microsoft.Practices.EnterpriseLibrary.ExceptionHandling
{
    /// <summary>
    /// Thrown when exception handling itself fails: an unknown policy, or a handler that throws.
    /// </summary>
    [Serializable]
    public class ExceptionHandlingException : Exception
    {
        public ExceptionHandlingException(string message)
            : base(message)
        {
        }

        public ExceptionHandlingException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
