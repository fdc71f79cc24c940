/*
 * Holds the main shell window's Tools and admin menu commands, along with the Can flags that
 * enable them. Most commands do one of three things: show a fixed notice, pass a screen contract
 * to OpenGenericItem or another Open_ method, or show a screen modally through m_wndManager. Two
 * commands start external processes and send any failure through logging and the "UI Policy"
 * exception policy. Each Can property stores its flag and raises a change notification, which
 * Caliburn.Micro uses to enable or disable the action of the matching name.
 */
using Caliburn.Micro;
using BriviRen.Cache;
using BriviRen.Framework;
using BriviRen.UserCtrls.DialogHelper;
using BriviRen.Language;
using BriviRen.Services;
using BriviRen.Services.LocalService;
using BriviRen.ServicesInterface;
using BriviRen.ServicesInterface.MDITab;
using BriviRen.ServicesInterface.Procurement;
using BriviRen.WSProxy.WcfSaleService;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;
using Microsoft.Practices.EnterpriseLibrary.Logging;
using System;
using System.ComponentModel.Composition;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
namespace MivoLix.Views
{
    public partial class MainWindowModel : Conductor<IScreen>.Collection.OneActive, IBriviRenShell
    {


        public void Open_AddVendor()
        {
            // Only shows a fixed notice and returns without opening a screen; the next three
            // commands do the same.
            DialogHelper.ShowMessage("This function comment by jdoe");
        }

        public void Open_DisplayVendor()
        {
            DialogHelper.ShowMessage("This function comment by jdoe");
        }

        public void Open_EditVendor()
        {
            DialogHelper.ShowMessage("This function comment by jdoe");
        }

        public void Open_AddPurchaseOrder()
        {
            DialogHelper.ShowMessage("This function comment by jdoe");
        }

        public void Open_PurchaseOrderList()
        {
            // The purchase-order list opens through the shared OpenGenericItem path, keyed by the
            // IPurchasingOrderList contract and a LanguageKeys entry.
            OpenGenericItem<IPurchasingOrderList>(LanguageKeys.PurchasingOrder_L);
        }

        public void Open_Configuration()
        {
            ConfigurationModel model = new ConfigurationModel();
            // ShowDialog is modal, so the notification below runs only after the configuration
            // window has closed.
            m_wndManager.ShowDialog(model);

            // Raised after the dialog closes, so anything bound to UILanguage re-reads it and
            // picks up a language chosen in the configuration window.
            NotifyOfPropertyChange("UILanguage");
        }

        public void Open_DataSynchronization()
        {
            // The screen is not created here but looked up from the container by the contract name
            // "SYSTEM_SYNCHRONIZE", so the dialog shows whatever export is registered under that
            // name.
            var systemSynchronizeScreen = IoC.Get<IScreen>("SYSTEM_SYNCHRONIZE");

            m_wndManager.ShowDialog(systemSynchronizeScreen);
        }

        public void Open_CheckUpdate()
        {
            // A new CheckUpdateModel is built on every call, so no state carries over from an
            // earlier check.
            CheckUpdateModel wndCheckUpdate = new CheckUpdateModel();
            m_wndManager.ShowDialog(wndCheckUpdate);
        }

       /// <summary>
       /// The sale tab given opens the list of its held bills and loads the bill chosen there.
       /// </summary>
       public void Open_OnHoldBillListDialog(object p_Subcriber)
        {
            (p_Subcriber as AddSalesReceiptModel)?.m_btnCtrlB();
        }

        public void Call_PrintBarCode_Exe()
        {
            Process extenalProcess = new Process();
            try
            {
                // The executable path comes from the store configuration; if the path is empty or
                // wrong, Start throws and control lands in the catch below.
                extenalProcess.StartInfo.FileName = Config.GetInstance.Store.BarcodeAppPath;
                extenalProcess.StartInfo.CreateNoWindow = true;
                extenalProcess.Start();
                // WaitForExit blocks the calling thread until the external program ends, so this
                // menu command does not return before then.
                extenalProcess.WaitForExit();

            }
            catch (Exception ex)
            {
                // Close releases the resources the Process object holds after a failed start or
                // wait.
                extenalProcess.Close();
                // The full exception text is written under category "General" with priority 1
                // before the policy decides what happens next.
                m_logWriter.Write(string.Format("Exception when call file print bar code exe: {0}", ex.ToString()), "General", 1);

                // The Enterprise Library "UI Policy" decides the outcome: true asks for a rethrow,
                // and the bare throw keeps the original stack trace; false swallows the error here
                // after logging.
                bool isRethrow = ExceptionPolicy.HandleException(ex, "UI Policy");
                if (isRethrow)
                {
                    throw;
                }
            }
        }
        public void Open_UserGuide()
        {
            try
            {
                // The path is built from the folder of the executing assembly, so it points beside
                // the installed binaries no matter what the current working directory is.
                var p = Process.Start(System.IO.Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + @"\FormatFiles\EVNETIX-User Guide.xls");
            }
            catch (Exception ex)
            {
                // Uses the same log-then-policy handling as the bar-code command, with its own log
                // text.
                m_logWriter.Write(string.Format("Exception when open user guide: {0}", ex.ToString()), "General", 1);

                bool isRethrow = ExceptionPolicy.HandleException(ex, "UI Policy");
                if (isRethrow)
                {
                    throw;
                }
            }
        }
        public void OpenMembershipLevel()
        {

        }
        

        /// <summary>
        /// E-mail templates are kept by the terminal's campaign site, as marketing is.
        /// </summary>
        public void Open_EmailTemplateList()
        {
            Open_AddMarketing();
        }

        public void Open_AddEmailTemplate()
        {
            // Adding a template takes the same path as listing templates, so both menu entries
            // open the marketing screen.
            Open_AddMarketing();
        }

        /// <summary>
        /// Open dialog confirm return with order
        /// </summary>
        /// <param name="p_Subcriber"></param>
        public void Open_ReturnConfirm(object p_Subcriber)
        {
            // The caller builds and configures the screen object; this method only shows it
            // modally through the window manager.
            m_wndManager.ShowDialog(p_Subcriber);
        }
        public void Open_SellGiftCard(object p_Subcriber)
        {
            // Like the return confirmation, the gift-card screens come from the caller and are
            // shown as they are.
            m_wndManager.ShowDialog(p_Subcriber);
        }
        public void Open_ConfirmSellGiftCard(object p_Subcriber)
        {
            m_wndManager.ShowDialog(p_Subcriber);
        }
        
        public bool CanSynchronize
        {
            // By Caliburn.Micro convention a property named CanX guards the action named X. Each
            // setter in this block therefore stores the flag and then notifies, so the bound
            // control refreshes its enabled state.
            get { return _canSynchronize; }
            set
            {
                // The flag is stored before the notification so that listeners reading the
                // property see the new value; the notification is raised even when the value has
                // not changed.
                _canSynchronize = value;
                // The lambda form takes the property name from the expression, so a rename keeps
                // the notification in step; the "UILanguage" string used in Open_Configuration
                // does not get that.
                NotifyOfPropertyChange(() => CanSynchronize);
            }
        }

        public bool CanSynchronizeSaleReceipt
        {
            get { return _canSynchronizeSaleReceipt; }
            set
            {
                // This flag is set separately from CanSynchronize, so receipt synchronization can
                // be enabled or disabled on its own.
                _canSynchronizeSaleReceipt = value;
                NotifyOfPropertyChange(() => CanSynchronizeSaleReceipt);
            }
        }

        public bool CanViewRequest
        {
            get { return _canViewRequest; }
            set
            {
                _canViewRequest = value;
                NotifyOfPropertyChange(() => CanViewRequest);
            }
        }

        public bool CanCleanUpLocalDatabase
        {
            get { return _CanCleanUpLocalDatabase; }
            set
            {
                // Follows the same store-then-notify order as the flags above.
                _CanCleanUpLocalDatabase = value;
                NotifyOfPropertyChange(() => CanCleanUpLocalDatabase);
            }
        }

        public bool CanResetLocalInventory
        {
            get { return canResetLocalInventory; }
            set
            {
                canResetLocalInventory = value;
                NotifyOfPropertyChange(() => CanResetLocalInventory);
            }
        }

        public bool CanImportSalesList
        {
            get { return _CanImportSalesList; }
            set
            {
                _CanImportSalesList = value;
                NotifyOfPropertyChange(() => CanImportSalesList);
            }
        }

        public bool CanChangePassWord
        {
            get { return _canChangePassWord; }
            set
            {
                _canChangePassWord = value;
                NotifyOfPropertyChange(() => CanChangePassWord);
            }
        }

        public bool CanClosing
        {
            get { return _canClosing; }
            set
            {
                // Toggling this flag only changes what CanClosing reports and notifies; it does
                // not close anything itself.
                _canClosing = value;
                NotifyOfPropertyChange(() => CanClosing);
            }
        }
        //Admin features
        //Role
        public bool CanAddCommonData
        {
            // Admin flags come in Add and View pairs for each kind of master data, and each flag
            // is set on its own, so a list can be enabled while adding to it stays off.
            get { return _canAddCommonData; }
            set
            {
                _canAddCommonData = value;
                NotifyOfPropertyChange(() => CanAddCommonData);
            }
        }

        public bool CanViewCommonDataList
        {
            get { return _canViewCommonDataList; }
            set
            {
                _canViewCommonDataList = value;
                NotifyOfPropertyChange(() => CanViewCommonDataList);
            }
        }

        public bool CanAddUserRole
        {
            get { return _canAddUserRole; }
            set
            {
                _canAddUserRole = value;
                NotifyOfPropertyChange(() => CanAddUserRole);
            }
        }

        public bool CanViewUserRoleList
        {
            get { return _canViewUserRoleList; }
            set
            {
                _canViewUserRoleList = value;
                NotifyOfPropertyChange(() => CanViewUserRoleList);
            }
        }
        //Counter
        public bool CanAddCounter
        {
            // The counter pair follows the same Add and View pattern; neither flag depends on the
            // other.
            get { return _canAddCounter; }
            set
            {
                _canAddCounter = value;
                NotifyOfPropertyChange(() => CanAddCounter);
            }
        }

        public bool CanViewCounterList
        {
            get { return _canViewCounterList; }
            set
            {
                _canViewCounterList = value;
                NotifyOfPropertyChange(() => CanViewCounterList);
            }
        }
        //Country
        public bool CanAddCountry
        {
            // The geographic pairs from Country through Street each have their own flags, so
            // enabling one level does not enable the levels below it.
            get { return _canAddCountry; }
            set
            {
                _canAddCountry = value;
                NotifyOfPropertyChange(() => CanAddCountry);
            }
        }

        public bool CanViewCountryList
        {
            get { return _canViewCountryList; }
            set
            {
                _canViewCountryList = value;
                NotifyOfPropertyChange(() => CanViewCountryList);
            }
        }
        //Province
        public bool CanAddProvince
        {
            get { return _canAddProvince; }
            set
            {
                _canAddProvince = value;
                NotifyOfPropertyChange(() => CanAddProvince);
            }
        }

        public bool CanViewProvinceList
        {
            get { return _canViewProvinceList; }
            set
            {
                _canViewProvinceList = value;
                NotifyOfPropertyChange(() => CanViewProvinceList);
            }
        }

        //Cities
        public bool CanAddCity
        {
            get { return _canAddCity; }
            set
            {
                _canAddCity = value;
                NotifyOfPropertyChange(() => CanAddCity);
            }
        }

        public bool CanViewCityList
        {
            get { return _canViewCityList; }
            set
            {
                _canViewCityList = value;
                NotifyOfPropertyChange(() => CanViewCityList);
            }
        }
        //District
        public bool CanAddDistrict
        {
            get { return _canAddDistrict; }
            set
            {
                _canAddDistrict = value;
                NotifyOfPropertyChange(() => CanAddDistrict);
            }
        }

        public bool CanViewDistrictList
        {
            get { return _canViewDistrictList; }
            set
            {
                _canViewDistrictList = value;
                NotifyOfPropertyChange(() => CanViewDistrictList);
            }
        }

        //Ward
        public bool CanAddWard
        {
            get { return _canAddWard; }
            set
            {
                _canAddWard = value;
                NotifyOfPropertyChange(() => CanAddWard);
            }
        }

        public bool CanViewWardList
        {
            get { return _canViewWardList; }
            set
            {
                _canViewWardList = value;
                NotifyOfPropertyChange(() => CanViewWardList);
            }
        }

        //Street
        public bool CanAddStreet
        {
            get { return _canAddStreet; }
            set
            {
                _canAddStreet = value;
                NotifyOfPropertyChange(() => CanAddStreet);
            }
        }

        public bool CanViewStreetList
        {
            get { return _canViewStreetList; }
            set
            {
                _canViewStreetList = value;
                NotifyOfPropertyChange(() => CanViewStreetList);
            }
        }

        //CardType
        public bool CanAddCardType
        {
            // The card-type flags pair the same way as the address flags above.
            get { return _canAddCardType; }
            set
            {
                _canAddCardType = value;
                NotifyOfPropertyChange(() => CanAddCardType);
            }
        }

        public bool CanViewCardTypeList
        {
            get { return _canViewCardTypeList; }
            set
            {
                _canViewCardTypeList = value;
                NotifyOfPropertyChange(() => CanViewCardTypeList);
            }
        }


        //Voucher

        public bool CanAddVoucher
        {
            // The voucher flags use the same Add and View pairing as the master-data flags, with
            // independent setters.
            get { return _canAddVoucher; }
            set
            {
                _canAddVoucher = value;
                NotifyOfPropertyChange(() => CanAddVoucher);
            }
        }

        public bool CanViewVoucherList
        {
            // This is the last guard in the file; like every other flag here, it changes only the
            // bound control's state through the notification.
            get { return _canViewVoucherList; }
            set
            {
                _canViewVoucherList = value;
                NotifyOfPropertyChange(() => CanViewVoucherList);
            }
        }
    }
}
