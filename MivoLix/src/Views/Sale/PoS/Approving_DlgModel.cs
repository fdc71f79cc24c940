/*
 * Checks an approval code typed into a dialog, closing with true when it is accepted and false
 * when the user cancels. The terminal's client type picks the data source: Counter terminals read
 * the local database and local config, and every other type goes through remote services.
 * ApprovalMode picks what the code is compared against: the current user's staff approval
 * password, one configured export password, or a JSON list of per-store codes with date ranges.
 * Call GetInstance with the view so a rejected code can be re-selected. The Password setter keeps
 * the CanDoValidateAcccount guard current.
 */
using System;
using System.Linq;
using Caliburn.Micro;
using System.Windows;
using System.Windows.Data;
using System.Windows.Input;

using BriviRen.Framework;
using BriviRen.Services.UserServices;
using BriviRen.Security;
using BriviRen.DBEntity;
using Microsoft.Practices.EnterpriseLibrary.Logging;
using Microsoft.Practices.EnterpriseLibrary.Common.Configuration;
using BriviRen.UserCtrls.DialogHelper;
using BriviRen.WSProxy.WcfUserService;
using BriviRen.Services.LocalService;
using System.Data;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json;
using BriviRen.Common.PoS;

namespace MivoLix.Views.Sale.PoS
{
    public class Approving_DlgModel : Screen
    {
        #region member
        /// <summary>
        /// Set by the caller before validation. If it matches none of the three modes tested in
        /// DoValidateAcccount, isError stays false and the dialog closes as approved.
        /// </summary>
        public ApprovalMode ApprovalMode;
        private string _Password;
        /// <summary>
        /// Staff code of the approver. It is filled only by a successful AccessMenuItem check and
        /// is reset to empty by the constructor and DoCancel.
        /// </summary>
        private string m_strManagerAccount = "";
        /// <summary>
        /// Optional view reference. While it is null, a rejected code shows the error but does not
        /// refocus the text box.
        /// </summary>
        private Approving_Dlg m_App;
        private LogWriter m_logWriter = EnterpriseLibraryContainer.Current.GetInstance<LogWriter>();
        #endregion

        #region contructor
        public Approving_DlgModel()
            : base()
        {
            m_strManagerAccount = "";
        }
        #endregion

        #region Property
        /// <summary>
        /// Read by the caller after the dialog closes. It is empty unless an AccessMenuItem
        /// approval succeeded.
        /// </summary>
        public string AccountManagerApproved
        {
            get { return m_strManagerAccount; }
        }
        public string Password
        {
            get { return this._Password; }
            set
            {
                this._Password = value;
                // Caliburn.Micro ties the CanDoValidateAcccount guard to the DoValidateAcccount
                // action, so it must be re-raised on every keystroke to enable or disable the
                // button.
                this.NotifyOfPropertyChange("CanDoValidateAcccount");

            }
        }
        #endregion

        #region Method
        /// <summary>
        /// Clears the approver so a caller reading AccountManagerApproved after a cancel gets an
        /// empty string.
        /// </summary>
        public void DoCancel()
        {
            m_strManagerAccount = "";
            this.TryClose(false);
        }


        public void GetInstance(Approving_Dlg obj)
        {
            m_App = obj;
        }
        /// <summary>
        /// Sets isError from one of six branches (client type × mode), then either shows the
        /// localized error and refocuses the input, or closes with true. All comparisons use
        /// string.Equals, so they are ordinal and case-sensitive.
        /// </summary>
        public void DoValidateAcccount()
        {
            CALDAVIOSecurityService userService = CALDAVIOUnityContainer.Current.GetInstance<CALDAVIOSecurityService>();
            bool isError = false;
            #region Offline
            if ((Config.GetInstance.Terminal.ClientType == ClientType.Counter))
            {
                if (ApprovalMode == Sale.PoS.ApprovalMode.AccessMenuItem)
                {
                    using (RmsEntities entities = CALDAVIOCommonServicesProvider.Current.CALDAVIOEntities)
                    {
                        // First throws InvalidOperationException when no staff row carries the
                        // current user's code. The user's own staff record supplies the approval
                        // password.
                        var staffs = entities.staff_tbl.Where(sp => sp.staff_code == userService.CurrentUser.StaffCode);
                        var staffVO = staffs.First();
                        if (staffVO != null && staffVO.approved_password != null && staffVO.approved_password.Equals(this.Password))
                        {
                            m_strManagerAccount = staffs.First().staff_code;
                            isError = false;
                        }
                        else
                        {
                            isError = true;
                        }
                    }
                    SQLConnectionManager.CloseSharedConnections();
                }
                else if (this.ApprovalMode.Equals(Sale.PoS.ApprovalMode.ExportCustomer))
                {
                    // A blank or missing export password in local config rejects every code.
                    string pConfigValue = CALDAVIOUnityContainer.Current.GetInstance<IMasterLocalService>().getConfigByKey("export_customer_approval_password");
                    if (!String.IsNullOrWhiteSpace(pConfigValue) && pConfigValue.Equals(Password))
                    {
                        isError = false;
                    }
                    else
                    {
                        isError = true;
                    }
                }
                else if (ApprovalMode.Equals(ApprovalMode.ExceedRedeemPts))
                {
                    // approval_list holds a JSON array of entries, each with a store
                    // (CounterCode), an ApprovalCode and an optional ValidFrom/ValidTo. Dates are
                    // read in the compact yyyyMMddHHmmss format set below.
                    String pConfigRqstPwds = CALDAVIOUnityContainer.Current.GetInstance<IMasterLocalService>().getConfigByKey("approval_list");
                    DateTime pNow = DateTime.Now;
                    // Starts rejected, so a null config, an empty list or a list with no matching
                    // entry all fail.
                    isError = true;
                    IsoDateTimeConverter pTimeFormatConvert = new IsoDateTimeConverter { DateTimeFormat = "yyyyMMddHHmmss" };
                    ItemApprovalWrapper[] pRqstPwdArr = pConfigRqstPwds == null ? null : JsonConvert.DeserializeObject<ItemApprovalWrapper[]>(pConfigRqstPwds, pTimeFormatConvert);
                    if (pRqstPwdArr != null && pRqstPwdArr.Length > 0)
                    {
                        foreach (ItemApprovalWrapper pRqstItem in pRqstPwdArr)
                        {
                            // Entries for other stores are ignored. Config.GetInstance.Store.ID is
                            // what matches CounterCode.
                            if (pRqstItem.CounterCode.Equals(Config.GetInstance.Store.ID))
                            {
                                if (pRqstItem.ValidFrom != null)
                                {
                                    // Only the date parts are compared, so the range is inclusive
                                    // of whole days. An entry whose ValidFrom and ValidTo fall on
                                    // the same day accepts its code for that entire day.
                                    if (pNow.Date.CompareTo(((DateTime)pRqstItem.ValidFrom).Date) < 0)
                                    {
                                        continue;
                                    }
                                }
                                if (pRqstItem.ValidTo != null)
                                {
                                    if (pNow.Date.CompareTo(((DateTime)pRqstItem.ValidTo).Date) > 0)
                                    {
                                        continue;
                                    }
                                }
                                if (pRqstItem.ApprovalCode.Equals(Password))
                                {
                                    isError = false;
                                    break;
                                }
                            }
                        }
                    }
                }
            }
            #endregion
            #region online
            else
            {
                if (this.ApprovalMode == Sale.PoS.ApprovalMode.AccessMenuItem)
                {
                    // Looks up the current user's staff record by exact staff code and uses the
                    // first result. An empty or null result rejects.
                    staffVO[] staffs = CALDAVIOUnityContainer.Current.GetInstance<BriviRen.Services.UserServices.IUserService>().searchStaff(new staffSCO() { staffCode = new searchTextVO() { eq = userService.CurrentUser.StaffCode } });

                    if (staffs != null && staffs.Length > 0 && staffs[0].approvedPassword != null && staffs[0].approvedPassword.Equals(this.Password))
                    {
                        m_strManagerAccount = staffs[0].staffCode;
                        isError = false;
                    }
                    else
                    {
                        isError = true;
                    }
                }
                else if (this.ApprovalMode == Sale.PoS.ApprovalMode.ExportCustomer)
                {
                    // Same rule as the Counter branch, but the export password comes from the
                    // remote master-data service.
                    string ConfigValue = CALDAVIOUnityContainer.Current.GetInstance<BriviRen.Services.MasterDataServices.ISSMMasterDataService>().GetConfigValueByKey("export_customer_approval_password");
                    if (!String.IsNullOrWhiteSpace(ConfigValue) && ConfigValue.Equals(Password))
                    {
                        isError = false;
                    }
                    else
                    {
                        isError = true;
                    }
                }
                else if (this.ApprovalMode.Equals(ApprovalMode.ExceedRedeemPts))
                {
                    // Online mode uses the helper below, which applies the same store and date
                    // rules as the inline Counter loop.
                    string pConfigRqstPwds = CALDAVIOUnityContainer.Current.GetInstance<BriviRen.Services.MasterDataServices.ISSMMasterDataService>().GetConfigValueByKey("approval_list");
                    isError = !IsApprovalCodeListed(pConfigRqstPwds);
                }
            }
            #endregion

            if (isError)
            {

                Application application = System.Windows.Application.Current;
                XmlDataProvider res = application.Resources["Language"] as XmlDataProvider;
                string strInfo = LanguageDOM.GetLanguageInstance(res).GetLanguageByTagName("Message_WrongApproveCode");
                string strTitle = LanguageDOM.GetLanguageInstance(res).GetLanguageByTagName("Message_ErrorCaption");
                DialogHelper.ShowErrorMessage(strInfo);
                m_logWriter.Write("Approve code does not valid", "General", 1);

                if (m_App != null)
                {
                    // Selecting the rejected text before focusing lets the user type over it
                    // directly.
                    m_App.m_txtManagerCode.SelectAll();
                    m_App.m_txtManagerCode.Focus();
                }

            }
            else
            {
                // The true result tells the caller the approval passed; the Counter and online
                // branches both end here on success.
                this.TryClose(true);
            }
        }
        /// <summary>
        /// Returns true on the first entry for this store whose date range covers today and whose
        /// code equals Password. Unlike the inline Counter loop, it returns false up front for a
        /// blank config or empty Password, and it skips null entries and null CounterCode or
        /// ApprovalCode values.
        /// </summary>
        private bool IsApprovalCodeListed(string pConfigRqstPwds)
        {
            if (String.IsNullOrWhiteSpace(pConfigRqstPwds) || String.IsNullOrEmpty(Password))
            {
                return false;
            }
            DateTime pNow = DateTime.Now;
            IsoDateTimeConverter pTimeFormatConvert = new IsoDateTimeConverter { DateTimeFormat = "yyyyMMddHHmmss" };
            // Newtonsoft throws on malformed JSON. A literal JSON null yields a null array, which
            // is handled next.
            ItemApprovalWrapper[] pRqstPwdArr = JsonConvert.DeserializeObject<ItemApprovalWrapper[]>(pConfigRqstPwds, pTimeFormatConvert);
            if (pRqstPwdArr == null)
            {
                return false;
            }
            foreach (ItemApprovalWrapper pRqstItem in pRqstPwdArr)
            {
                if (pRqstItem == null || pRqstItem.CounterCode == null || !pRqstItem.CounterCode.Equals(Config.GetInstance.Store.ID))
                {
                    continue;
                }
                if (pRqstItem.ValidFrom != null && pNow.Date.CompareTo(((DateTime)pRqstItem.ValidFrom).Date) < 0)
                {
                    continue;
                }
                if (pRqstItem.ValidTo != null && pNow.Date.CompareTo(((DateTime)pRqstItem.ValidTo).Date) > 0)
                {
                    continue;
                }
                if (pRqstItem.ApprovalCode != null && pRqstItem.ApprovalCode.Equals(Password))
                {
                    return true;
                }
            }
            return false;
        }
        public bool CanDoValidateAcccount
        {
            get
            {
                // Whitespace-only input keeps the validate button disabled.
                return (!String.IsNullOrWhiteSpace(Password));
            }
        }
        /// <summary>
        /// Enter calls DoValidateAcccount directly, without consulting CanDoValidateAcccount.
        /// </summary>
        public void KeyDown(object obj)
        {
            KeyEventArgs e = obj as KeyEventArgs;
            if (e != null && Key.Return == e.Key)
            {
                this.DoValidateAcccount();
            }

        }
        #endregion




    }

}
