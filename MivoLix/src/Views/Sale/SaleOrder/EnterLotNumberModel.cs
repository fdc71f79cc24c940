/*
 * View model for entering a lot number. It holds the lot number, in-stock quantity and expiry
 * date, and each setter raises a change notification for binding.
 */
using Caliburn.Micro;
using System;
 
namespace MivoLix.Views.Sale.SaleOrder
{
    public class EnterLotNumberModel : Screen
    {
        #region Variables
 
        private string _lotNo;
        public string LotNo
        {
            get { return _lotNo; }
            set
            {
                _lotNo = value;
                NotifyOfPropertyChange(() => LotNo);
            }
        }
 
        private Decimal _inStock;
        public Decimal InStock
        {
            get { return _inStock; }
            set
            {
                _inStock = value;
                NotifyOfPropertyChange(() => InStock);
            }
        }
 
        private DateTime _expireDate;
        public DateTime ExpireDate
        {
            get { return _expireDate; }
            set
            {
                _expireDate = value;
                NotifyOfPropertyChange(() => ExpireDate);
            }
        }
 
        #endregion
 
        /// <summary>
        /// The caller supplies the expiry date and stock level; LotNo starts null and is left for
        /// the user to enter.
        /// </summary>
        public EnterLotNumberModel(DateTime p_dateExpireDate, Decimal p_decInStock)
        {
            ExpireDate = p_dateExpireDate;
            InStock = p_decInStock;
        }
    }
}
