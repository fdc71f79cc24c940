/*
 * Pairs a receipt number with an integer receipt type. The empty constructor leaves them null and
 * 0.
 */
namespace MivoLix.Models.EventObject
{
    public class ReceiptEO
    {
        public string ReceiptNumber;
        public int ReceiptType;

        public ReceiptEO() { }
        public ReceiptEO(string receiptNum, int receiptType)
        {
            ReceiptNumber = receiptNum;
            ReceiptType = receiptType;
        }
    }
}
