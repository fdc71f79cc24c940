/*
 * Backs a dialog that lists gift deposit records for selection, keeping every search input in one
 * SearchCriteria instance that the bindable properties read and write. The constructor sets the
 * type filter from the list-only code and defaults the status to "1", and the type combo box is
 * narrowed to the matching entry when it loads. Pressing Enter on a grid row raises
 * SelectedDeposit with the row's two receipt numbers, and the subscriber decides through the ref
 * flag whether the dialog closes. A search that returns nothing shows a localized information
 * message.
 */
using DevExpress.Xpf.Grid;
using BriviRen.Framework;
using BriviRen.ServicesInterface;
using BriviRen.UserCtrls.DialogHelper;
using MivoLix.Views.Sale.PoS;
using MivoLix.Views.Sale.PoS.PoSHelper;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Windows.Controls;
using Caliburn.Micro;
using System.Xml;
using System;
using System.Windows.Data;

namespace MivoLix.Views
{
    /// <summary>
    /// Grid rows are PayinInfo items, read here through the inherited SelectedRow and Result.
    /// </summary>
    public class GiftCertificationList_DlgModel : BaseListModel<PayinInfo>
    {
        #region Private Member
        /// <summary>
        /// Holds every search field exposed by the properties below; it is created in the
        /// constructor, so those properties must not be used before that runs.
        /// </summary>
        private SearchCriteria m_SearchCriteria;
        #endregion Private Member
        #region Private Properties
        private MainWindowModel mainView
        {
            get;
            set;
        }
        #endregion Private Properties
        #region Public Methods
        /// <summary>
        /// Event gọi khi nhân viên chọn một sổ quà tặng mua hàng
        /// </summary>
        /// <param name="p_strCode">Mã loại giao dịch</param>
        /// <param name="p_strReceiptNo">Số sổ quà tặng</param>
        /// <param name="p_bolCloseMe">Trạng thái chọn</param>
        public delegate void SelectedDepositHandler(object sender,string p_strCode, string p_strReceiptNo, ref bool p_bolCloseMe);
        /// <summary>
        /// Event này dùng để nhận giá trị khi nhân viên chọn 1 hóa đơn
        /// </summary>
        public event SelectedDepositHandler SelectedDeposit;
        /// <summary>
        /// POS loại quà tặng 
        /// </summary>
        public string ListOnly
        {
            get;
            private set;
        }
        /// <summary>
        /// Thuộc tính
        /// </summary>
        public string SearchTypeText
        {
            get
            {
                return this.m_SearchCriteria.Type;
            }
            set
            {
                // A null value is stored as an empty string, so a null list-only code passed to
                // the constructor leaves the type filter as "".
                this.m_SearchCriteria.Type = value == null ? "" : value;
            }
        }
        public string CustomerID
        {
            get
            {
                return this.m_SearchCriteria.CustomerID;
            }
            set
            {
                this.m_SearchCriteria.CustomerID = value;
            }
        }
        public string CustomerName
        {
            get
            {
                return this.m_SearchCriteria.CustomerName;
            }
            set
            {
                this.m_SearchCriteria.CustomerName = value;
            }
        }
        public string CustomerPhone
        {
            get
            {
                return this.m_SearchCriteria.CustomerPhone;
            }
            set
            {
                this.m_SearchCriteria.CustomerPhone = value;
            }
        }
        /// <summary>
        /// Số hóa đơn
        /// </summary>
        public string ReceiptNo
        {
            get
            {
                return this.m_SearchCriteria.ReceiptNo;
            }
            set
            {
                this.m_SearchCriteria.ReceiptNo = value;
            }
        }
        /// <summary>
        /// Trạng thái của quà tặng
        /// </summary>
        public string StatusID
        {
            get
            {
                return this.m_SearchCriteria.StatusID;
            }
            set
            {
                this.m_SearchCriteria.StatusID = value;
            }
        }
        public bool IsDoubleClickToSelect
        {
            get;
            private set;
        }

        #endregion Public Properties

        #region Constructors
        /// <param name="p_bolAutoLoadData">Load dữ liệu vào grid</param>
        /// <param name="p_strListOnly">Kiểu dữ liệu bao gồm , (MG,SVC,TRAN) => Multi Giá Trị, (SVC) =>Dịch vụ, (TRAN) nhập Tran đầu thẻ</param>
        public GiftCertificationList_DlgModel(bool p_bolAutoLoadData, string p_strListOnly, MainWindowModel mainview) : base(p_bolAutoLoadData)
        {
            this.mainView = mainview;
            this.ListOnly = p_strListOnly;
            // Must be created before SearchTypeText is assigned, because that setter writes into
            // this object.
            this.m_SearchCriteria = new SearchCriteria();
            this.SearchTypeText = p_strListOnly;
            // The setter only writes into m_SearchCriteria and raises no notification itself, so
            // the default status "1" is announced explicitly on the next line.
            StatusID = "1";
            this.NotifyOfPropertyChange(() => StatusID);
        }
        #endregion Constructors

        public void AddExpireDate()
        {
            // A new view model is created on every call and handed to the main window to open.
            ExpiredDateViewModel expiredDateViewModel = new ExpiredDateViewModel();
            mainView.Open_ExpireDate(expiredDateViewModel);
        }

        /// <summary>
        /// Sự kiện double click lên grid
        /// </summary>
        /// <param name="p_ActionExecutionContext"></param>
        public void m_grid_MouseDoubleClick(ActionExecutionContext p_ActionExecutionContext)
        {
        }
        /// <summary>
        /// Bắt các sự kiện key trong grid
        /// </summary>
        /// <param name="p_EventArg"></param>
        public void DataGird_PreviewKeyDown(KeyEventArgs p_EventArg)
        {
            // Only Enter is handled here; other keys reach the grid unchanged.
            if (p_EventArg != null && Key.Return == p_EventArg.Key)
            {
                // Marked handled before the row check, so Enter is consumed even when no row is
                // selected.
                p_EventArg.Handled = true;
                if (this.SelectedRow != null)
                {
                    // Stays false unless a subscriber sets it, so with no handler attached the
                    // dialog stays open.
                    bool l_bolStopSelect = false;
                    if (this.SelectedDeposit != null)
                    {
                        this.SelectedDeposit(this, this.SelectedRow.ReceiptNo, this.SelectedRow.ReceiptNo2, ref l_bolStopSelect);
                    }
                    if (l_bolStopSelect)
                    {
                        // Closing with true tells whoever showed the dialog that a row was picked.
                        this.TryClose(true);
                    }
                }
            }
        }
        /// <summary>
        /// Danh sách POS kiểu Dịch vụ hay kiểu Multi giá trị
        /// </summary>
        /// <param name="p_EventArgs"></param>
        public void CboType_Loaded(RoutedEventArgs p_EventArgs)
        {
            try
            {
                // With no list-only code the combo box keeps all its items and stays enabled.
                if (!string.IsNullOrWhiteSpace(this.ListOnly) && p_EventArgs != null)
                {
                    ComboBox l_cbxKindOfCD = p_EventArgs.OriginalSource as ComboBox;
                    if (l_cbxKindOfCD != null)
                    {
                        // Keeps only entries whose ID attribute equals ListOnly; for example, with
                        // ListOnly "SVC" only the entry with ID "SVC" remains.
                        l_cbxKindOfCD.Items.Filter = this.Filter;
                        // One remaining entry leaves nothing to choose, so the box is locked to
                        // it.
                        if (1 == l_cbxKindOfCD.Items.Count)
                        {
                            l_cbxKindOfCD.IsEnabled = false;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Failures are logged rather than shown, so the dialog still opens.
                this.m_logWriter.Write(string.Format("Loading combobox type with exception {0}", ex.ToString()), "General", 1);
            }
        }
        /// <summary>
        /// lọc dữ liệu ListNo là SVC  và MG
        /// </summary>
        /// <param name="p_XmlElement"></param>
        /// <returns></returns>
        private bool Filter(object p_XmlElement)
        {
            // Items that are not XmlElement are kept, because the result starts as true.
            bool l_bolReturn = true;
            var l_XmlElement = p_XmlElement as XmlElement;
            if (l_XmlElement != null)
            {
                if (this.ListOnly != l_XmlElement.Attributes["ID"].Value)
                {
                    l_bolReturn = false;
                }
            }
            return l_bolReturn;
        }
        public void Close()
        {
            // Closing with false tells the caller that nothing was selected.
            this.TryClose(false);
        }

        protected override void OnSearchFinished()
        {
            // Runs after each search; a non-empty result needs no message.
            if (this.Result.Count() == 0)
            {
                // Text comes from the application-wide "Language" XML resource, so the message
                // follows the current UI language.
                var langDoc = (XmlDataProvider)Application.Current.Resources["Language"];
                string stringNotFound = LanguageDOM.GetLanguageInstance(langDoc).GetLanguageByTagName("SearchGiftDepositEmptyResult");
                string strCaption = LanguageDOM.GetLanguageInstance(langDoc).GetLanguageByTagName("Message_InfoCaption");
                DialogHelper.ShowInformationMessage(stringNotFound);
            }
        }
    }
}
