// Stand-in for Enterprise Library 5 Exception Handling Application Block: only the members this code base calls.
namespace Microsoft.Practices.EnterpriseLibrary.ExceptionHandling
{
    /// <summary>
    /// What ExceptionPolicy.HandleException does after the handlers of a matched exception type ran.
    /// </summary>
    public enum PostHandlingAction
    {
        /// <summary>Returns false: the caller goes on.</summary>
        None = 0,

        /// <summary>Returns true: the caller should rethrow.</summary>
        NotifyRethrow = 1,

        /// <summary>Throws the exception from HandleException itself.</summary>
        ThrowNewException = 2
    }
}
