using System;
using System.Collections.Generic;
using Caliburn.Micro;
using BriviRen.Framework;
using BriviRen.Services.LocalService;
using BriviRen.ServicesInterface.MDITab;
using BriviRen.WSProxy.WcfSaleService;

namespace MivoLix.Views
{
    /// <summary>
    /// The held receipts of this terminal (status hold, not deleted), read from the local
    /// database, newest search first; a chosen receipt opens in the receipt display. Recalling a
    /// held bill into a sale stays with the point of sale's own hold list.
    /// </summary>
    public class HeldReceiptsModel : MDITabViewBase<ISaleLocalService>
    {
        private BindableCollection<saleReceiptVO> m_Receipts = new BindableCollection<saleReceiptVO>();

        public HeldReceiptsModel()
        {
            Search();
        }

        /// <summary>
        /// Filters on the receipt number when not blank.
        /// </summary>
        public string ReceiptNo { get; set; }

        public BindableCollection<saleReceiptVO> Receipts
        {
            get { return m_Receipts; }
        }

        public saleReceiptVO SelectedReceipt { get; set; }

        /// <summary>
        /// Lists the held receipts (first page of Constants.MAX_RECORD rows). Errors are logged
        /// and leave the list empty.
        /// </summary>
        public void Search()
        {
            Receipts.Clear();
            try
            {
                saleReceiptSCO criteria = new saleReceiptSCO();
                criteria.ReceiptStatus = Constants.SR_STATUS_HOLD;
                criteria.currentPage = 1;
                criteria.maxResult = Constants.MAX_RECORD;
                criteria.deleteFlag = false;
                criteria.deleteFlagSpecified = true;
                if (!string.IsNullOrWhiteSpace(ReceiptNo))
                {
                    criteria.ReceiptNumber = ReceiptNo.Trim();
                }
                List<saleReceiptVO> list = dataService.SearchSaleReceipt(criteria);
                if (list != null)
                {
                    Receipts.AddRange(list);
                }
            }
            catch (Exception ex)
            {
                logWriter.Write(string.Format("HeldReceiptsModel::Search() throw exception [{0}]", ex.ToString()), "General", 3);
            }
        }

        /// <summary>
        /// Opens the selected held receipt in the receipt display, read from the local database.
        /// </summary>
        public void OpenReceipt()
        {
            if (SelectedReceipt != null)
            {
                MainView.DisplaySalesReceipt(SelectedReceipt, false);
            }
        }
    }
}
