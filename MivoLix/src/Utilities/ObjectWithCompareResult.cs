namespace MivoLix.Utilities
{
    /// <summary>
    /// One difference found when the day's receipts of the local store and the server are
    /// compared: which receipt, and how it differs. ToString gives "receiptNumber:ErrorType",
    /// the text the compare reminder carries (several joined by commas).
    /// </summary>
    public class ObjectWithCompareResult
    {
        public ObjectWithCompareResult(CompareErrorType p_ErrorType, string p_ReceiptNumber)
        {
            ErrorType = p_ErrorType;
            ReceiptNumber = p_ReceiptNumber;
        }

        public CompareErrorType ErrorType { get; private set; }

        public string ReceiptNumber { get; private set; }

        public override string ToString()
        {
            return ReceiptNumber + ":" + ErrorType;
        }
    }
}
