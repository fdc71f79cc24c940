/*
 * String keys for transfer header fields. Each constant's value is spelled exactly like its own
 * name, so renaming a member does not change its key.
 */
namespace MivoLix.Views.Inventory
{
    public static class TransferHeaderProperty
    {
        public const string SourceInventory = "SourceInventory";
        public const string DestinationInventory = "DestinationInventory";
        public const string TransferNo = "TransferNo";
        public const string Author = "Author";
        public const string Approver = "Approver";
        public const string Date = "Date";
        public const string Comment = "Comment";
    }
}
