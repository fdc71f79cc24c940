/*
 * Holds one bill row as four nullable values (id, sold-out quantity, transaction and amount), so
 * any of them can be unset; each property only reads or writes its backing field.
 */
namespace BriviRen.Services.Models
{
    public class BillInfoVO
    {
        private decimal? soldOutQty;
        private decimal? amount;
        private long? _transaction;
        private long? id;

        public long? Id
        {
            get { return id; }
            set { id = value; }
        }

        public decimal? SoldOutQty
        {
            get { return soldOutQty; }
            set { soldOutQty = value; }
        }

        public long? Transaction
        {
            get { return _transaction; }
            set { _transaction = value; }
        }

        public decimal? Amount
        {
            get { return amount; }
            set { amount = value; }
        }
    }
}
