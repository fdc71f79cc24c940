using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ServiceModel;
using Microsoft.Practices.EnterpriseLibrary.Common.Configuration;
using Microsoft.Practices.EnterpriseLibrary.Logging;
using System.Windows.Threading;

using BriviRen.Framework;
using BriviRen.Services.LocalService;
using BriviRen.Security;
using MivoLix.Views.Common;
using Caliburn.Micro;

namespace MivoLix.Views
{
    /// <summary>
    /// Takings by payment type, either for the whole day or, when IsShowAllDay is false, only for
    /// the staff code of the user at construction. All figures are rebuilt each time that flag is
    /// set.
    /// </summary>
    public class DetailedDailyReportModel : Screen
    {
        #region Reference data

        private LogWriter m_logWriter = EnterpriseLibraryContainer.Current.GetInstance<LogWriter>();
        private ISaleLocalService saleLocalSercice = CALDAVIOUnityContainer.Current.GetInstance<ISaleLocalService>();
        private bool m_bolShowAllDay = true;

        #endregion Reference data

        #region Properties

        /// <summary>
        /// Gets or sets the report detail.
        /// </summary>
        /// <value>The report detail.</value>
        public ObservableCollection<Report> ReportDetail { get; set; }
        /// <summary>
        /// Gets or sets the due total.
        /// </summary>
        /// <value>The due total.</value>
        public decimal DueTotal { get; set; }
        /// <summary>
        /// Gets or sets the total in.
        /// </summary>
        /// <value>The total in.</value>
        public decimal TotalIn { get; set; }
        /// <summary>
        /// Gets or sets the total out.
        /// </summary>
        /// <value>The total out.</value>
        public decimal TotalOut { get; set; }
        /// <summary>
        /// Gets or sets the total sold qty.
        /// </summary>
        /// <value>The total sold qty.</value>
        public decimal TotalSoldQty { get; set; }
        /// <summary>
        /// Gets or sets the total transaction.
        /// </summary>
        /// <value>The total transaction.</value>
        public decimal TotalTransaction { get; set; }
        /// <summary>
        /// Gets or sets the ba code.
        /// </summary>
        /// <value>The ba code.</value>
        private string BACode { get; set; }

        /// <summary>
        /// Get or set the indication if we want the report for all the day or no
        /// </summary>
        public bool IsShowAllDay { 
            get
            {
                return m_bolShowAllDay;
            }
            set
            {
                m_bolShowAllDay = value;
                NotifyOfPropertyChange(() => IsShowAllDay);
                // Reloads on every set, even when the value is unchanged.
                LoadData();
            }
        }
        #endregion Properties

        #region Constructor
        public DetailedDailyReportModel()
        {
            ReportDetail = new ObservableCollection<Report>();
            // The staff code is read once. Later per-staff reports keep using this value.
            BACode = CALDAVIOUnityContainer.Current.GetInstance<CALDAVIOSecurityService>().CurrentUser.StaffCode;
            LoadData();
        }
        #endregion Constructor

        #region Event Handler
        private void LoadData()
        {
            ReportDetail.Clear();
            // The totals are reset before InitData refills ReportDetail, so a reload never adds to
            // earlier figures. If InitData fails, the partial rows and the quantity and
            // transaction counts are cleared rather than shown.
            TotalIn = 0;
            TotalOut = 0;
            DueTotal = 0;
            if (!InitData())
            {
                ReportDetail.Clear();
                TotalSoldQty = 0;
                TotalTransaction = 0;
            }
            foreach (Report item in ReportDetail)
            {
                // Only payment types 1 and 2 count toward TotalIn, TotalOut and DueTotal; rows of
                // other types are listed and printed but not summed. Example: pay-in rows of 150
                // (type 1) and 80 (type 2) plus a pay-out row of 30 give TotalIn 230, TotalOut 30
                // and DueTotal 200.
                if (item.PaymentType == 1 || item.PaymentType == 2)
                {
                    if (item.IsPayin)
                    {
                        TotalIn += item.Total;
                    }
                    else
                    {
                        TotalOut += item.Total;
                    }
                }
            }
            DueTotal = TotalIn - TotalOut;

            // These are plain auto-properties, so bindings update only through these explicit
            // notifications.
            NotifyOfPropertyChange(() => TotalSoldQty);
            NotifyOfPropertyChange(() => ReportDetail);
            NotifyOfPropertyChange(() => DueTotal);
            NotifyOfPropertyChange(() => TotalIn);
            NotifyOfPropertyChange(() => TotalOut);
            NotifyOfPropertyChange(() => TotalTransaction);
        }
        #endregion Event Handler

        #region User command
        /// <summary>
        /// Closes the form.
        /// </summary>
        public void Close()
        {
            TryClose();
        }
        #endregion

        #region Method
        private bool InitData()
        {
            bool l_bolResult = false;
            decimal l_dbTotalCache = 0;
            try
            {
                IEnumerable<BriviRen.DBEntity.payment_type_tbl> l_lstPaymentType = saleLocalSercice.GetPaymentTypeList();
                int l_intPaymentID;
                foreach (BriviRen.DBEntity.payment_type_tbl item in l_lstPaymentType)
                {
                    l_intPaymentID = item.payment_type_id;
                    Report l_rReport = new Report();
                    l_rReport.PaymentType = l_intPaymentID;
                    // Card totals are fetched per card type inside the switch, so the type-level
                    // lookup is skipped for Card.
                    if (l_intPaymentID != PaymentConstant.TYPE_CREDIT)
                    {
                        if (m_bolShowAllDay)
                        {
                            l_dbTotalCache = saleLocalSercice.GetTotalByPaymentTypeCurrentDay(l_intPaymentID, string.Empty);
                        }
                        else
                        {
                            l_dbTotalCache = saleLocalSercice.GetTotalByPaymentTypeCurrentBA(l_intPaymentID, this.BACode, string.Empty);
                        }
                        l_rReport.Total = l_dbTotalCache;
                    }
                    // A payment type that matches no case is never added to ReportDetail, so it is
                    // neither shown nor printed.
                    switch (l_intPaymentID)
                    {
                        case PaymentConstant.TYPE_CASH:
                            l_rReport.PaymentTypeName = LanguageResource.GetLanguage("DailyReport/Cash");
                            l_rReport.ItemCategory = ItemCategory.Card;
                            ReportDetail.Add(l_rReport);
                            break;
                        case PaymentConstant.TYPE_CREDIT:
                            // Card gives one row per credit card type, each with its own total,
                            // and no row for Card itself. With no card types, nothing is listed
                            // for Card.
                            IEnumerable<BriviRen.DBEntity.credit_card_type_tbl> l_lstCreditCardType = saleLocalSercice.GetCreditCardType();
                            foreach (BriviRen.DBEntity.credit_card_type_tbl itemCredit in l_lstCreditCardType)
                            {
                                string l_strCreditCardName = itemCredit.credit_card_type_name;
                                Report l_local = new Report();
                                l_local.PaymentType = l_intPaymentID;
                                l_local.ItemCategory = ItemCategory.Card;
                                string l_strCardLanguage = LanguageResource.GetLanguage("DailyReport/Credit");
                                // PaymentTypeName starts as null, and appending to null gives just
                                // the new text. Example: the label "Credit" and card name "Gold"
                                // give "Credit (Gold)".
                                l_local.PaymentTypeName += l_strCardLanguage + " (" + l_strCreditCardName + ")";
                                if (m_bolShowAllDay)
                                {
                                    l_dbTotalCache = saleLocalSercice.GetTotalByPaymentTypeCurrentDay(l_intPaymentID, l_strCreditCardName);
                                }
                                else
                                {
                                    l_dbTotalCache = saleLocalSercice.GetTotalByPaymentTypeCurrentBA(l_intPaymentID, this.BACode, l_strCreditCardName);
                                }
                                l_local.Total = l_dbTotalCache;
                                ReportDetail.Add(l_local);
                            }
                            break;
                        case PaymentConstant.TYPE_GIFT_CARD:
                            l_rReport.PaymentTypeName = LanguageResource.GetLanguage("DailyReport/GiftCard");
                            l_rReport.ItemCategory = ItemCategory.Gift_Certificate;
                            ReportDetail.Add(l_rReport);
                            break;
                        case PaymentConstant.TYPE_VOUCHER:
                            l_rReport.PaymentTypeName = LanguageResource.GetLanguage("DailyReport/Voucher");
                            l_rReport.ItemCategory = ItemCategory.Card;
                            ReportDetail.Add(l_rReport);
                            break;
                        case PaymentConstant.TYPE_SERVICE_CARD:
                            l_rReport.PaymentTypeName = LanguageResource.GetLanguage("DailyReport/ServiceCard");
                            l_rReport.ItemCategory = ItemCategory.PayinService;
                            ReportDetail.Add(l_rReport);
                            break;
                    }
                }
                // Quantity and transaction count follow the same whole-day or per-staff choice as
                // the totals.
                if (m_bolShowAllDay)
                {
                    TotalSoldQty = (decimal)saleLocalSercice.CalculateCurrentTotalQuantity();
                    TotalTransaction = saleLocalSercice.CountTotalTransactionCurrentDay();
                }
                else
                {
                    TotalSoldQty = saleLocalSercice.GetQtyCurrentBA(this.BACode);
                    TotalTransaction = saleLocalSercice.CountTotalTransactionCurrentBA(this.BACode);
                }
                l_bolResult = true;
            }
            catch (Exception ex)
            {
                // Any failure is logged and reported through the return value, so LoadData can
                // discard the rows added before the failure.
                m_logWriter.Write(string.Format("InitData with exception {0}", ex.ToString()), "General", 3);
            }
            return l_bolResult;
        }
        #endregion Method
        #region Event Handler
        /// <summary>
        /// Prints the form.
        /// </summary>
        public void Print()
        {
            // Get number of bill to print from configuration file
            int l_intNumberOfPrint = (int)Config.GetInstance.POS.NumberOfBill;
            // Print to daily printer 
            if (l_intNumberOfPrint > 0)
            {
                // Only reached with a positive copy count, so the uint cast below cannot wrap a
                // negative value into a huge one.
                DetailDailySchema l_dtsBill = new DetailDailySchema();
                System.Data.DataRow l_drBillRow = l_dtsBill.Tables["Daily"].NewRow();
                // Print does not reload, so it prints the figures from the last LoadData.
                l_drBillRow["GrandTotalIn"] = TotalIn;
                l_drBillRow["GrandTotalOut"] = TotalOut;
                l_drBillRow["DueTotal"] = DueTotal;
                l_drBillRow["SoldQuantity"] = TotalSoldQty;
                l_dtsBill.Tables["Daily"].Rows.Add(l_drBillRow);
                // One Daily row holds the grand totals, and each ReportDetail row becomes a
                // DailyDetail row in display order. TotalTransaction is not printed.
                foreach (Report item in ReportDetail)
                {
                    System.Data.DataRow l_drBillDetailRow = l_dtsBill.Tables["DailyDetail"].NewRow();
                    l_drBillDetailRow["PaymentType"] = item.PaymentTypeName;
                    l_drBillDetailRow["Total"] = item.Total;
                    l_dtsBill.Tables["DailyDetail"].Rows.Add(l_drBillDetailRow);
                }
                ContextObject l_cotToPrint = new ContextObject("DailyReport", l_dtsBill, (uint)l_intNumberOfPrint, PrinterSetupModel.GetPrinterName("receiptPrinter"));
                PrintingManager.GetInstance.EnQueue(l_cotToPrint);
            }
        }
        #endregion Event Handler
    }

    /// <summary>
    /// Classe for the report
    /// </summary>
    public class Report
    {
        public Report()
        {
            // A new Report counts as a pay-in unless IsPayin is set to false, so LoadData adds it
            // to TotalIn by default.
            IsPayin = true;
        }
        /// <summary>
        /// Gets or sets a value indicating whether this instance is payin.
        /// </summary>
        /// <value><c>true</c> if this instance is payin; otherwise, <c>false</c>.</value>
        public bool IsPayin { get; set; }
        /// <summary>
        /// Gets or sets the type of the payment.
        /// </summary>
        /// <value>The type of the payment.</value>
        public int PaymentType { get; set; }
        /// <summary>
        /// Gets or sets the name of the payment type.
        /// </summary>
        /// <value>The name of the payment type.</value>
        public string PaymentTypeName { get; set; }
        /// <summary>
        /// Gets or sets the total.
        /// </summary>
        /// <value>The total.</value>
        public decimal Total { get; set; }
        /// <summary>
        /// Gets or sets the item category.
        /// </summary>
        /// <value>The item category.</value>
        public ItemCategory ItemCategory { get; set; }
    }
}
