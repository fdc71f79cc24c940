namespace MivoLix.Models.StockInventory
{
    /// <summary>
    /// The two notes of a return request line, carried together as one JSON object in the
    /// note field of returnRequestDetailVO.
    /// </summary>
    public class ReturnRequestDetailNoteDTO
    {
        public string ReturnRequestNote { get; set; }

        public string ConfirmedNote { get; set; }
    }
}
