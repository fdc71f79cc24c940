/*
 * Compare errors: receipt type mismatch, or present on only one side.
 */
namespace MivoLix.Utilities
{
    public enum CompareErrorType
    {
        NotMatchReceiptType,
        OnlyServer,
        OnlyClient
    }
}
