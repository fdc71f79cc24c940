/*
 * Looks up customers on the sales receipt screen by name or phone, fills the customer fields, and
 * clears them again when the user starts editing one of those boxes. A search with one match goes
 * through displayCustomerInfo, which fills the fields and then refreshes membership, points and
 * the bill. A search with several matches opens the advanced-search dialog with the results
 * already loaded. The IsClear flag is shared by the search methods and ChangeNameTextbox: it is
 * false while code is filling the boxes, so those text changes do not wipe the other fields.
 * Editing the customer ID box also removes every CRM promotion effect from the bill through
 * ClearCRMProgram. A separate lazy loader fills the salesperson drop-down on its first open.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;

using Caliburn.Micro;
using DevExpress.Xpf.Grid;
using BriviRen.Framework;
using BriviRen.DBEntity;
using BriviRen.Framework.Utils;
using BriviRen.Language;
using BriviRen.Services.LocalService;
using MivoLix.Views.Common;
using BriviRen.Services.LocalService.Models;
using MivoLix.Views.Sale.PoS.PoSHelper;
using LinqExpression = System.Linq.Expressions.Expression;
using BriviRen.WSProxy.WcfCustomerService;
using BriviRen.Common.PoS;
using MivoLix.Views.AdvanceSearch;
using BriviRen.Cache.MemCache;
using BriviRen.Services.LocalService.Impl;
using BriviRen.Services.SaleServices;
using BriviRen.Common;
using BriviRen.ServicesInterface.MDITab;
using BriviRen.ServicesInterface.Promotion;
using BriviRen.UserCtrls.DialogHelper;
using BriviRen.Report.Template;
using System.Windows.Controls.Primitives;
using MivoLix.Models.Sales;
using BriviRen.UserCtrls.AutoComplete;
using Object = System.Object;
using System.ServiceModel;

namespace MivoLix.Views
{
    public partial class AddSalesReceiptModel : MDITabViewBase<ISSMSaleService>, ISaleModel, IHandle<object>
    {
        /// <summary>
        /// Runs on a key event and acts only on Enter with a non-blank name. With zero matches it
        /// warns the user and re-arms clearing, with one match it fills the fields, and with more
        /// it runs a second search on an exact full-name match capped at MAX_RECORD. For example,
        /// three matches open the advanced-search dialog on page 1 with all three rows loaded.
        /// </summary>
        public void SearchCustomerByName(object obj)
        {
            try
            {
                // Any argument that is not a KeyEventArgs takes the else branch, whose exception
                // is caught and logged below, so the caller never sees it.
                if (obj is KeyEventArgs)
                {
                    // Trim is used only for the emptiness check; the search itself uses
                    // CustomerName untrimmed. A null CustomerName makes Trim throw, and the catch
                    // below logs it.
                    if (Key.Return == (obj as KeyEventArgs).Key && !StringUtils.isStringEmpty((CustomerName).Trim()))
                    {
                        // Start search
                        var customerService =
                                    CALDAVIOUnityContainer.Current.GetInstance<CustomerLocalService>();
                        // Only the third argument, the name, is given; the other two are passed as
                        // null.
                        List<customer_tbl> lstCustomer = customerService.SearchCustomer(null, null, CustomerName);
                        if (lstCustomer.Count == 0)
                        {
                            // Setting IsClear to true lets the next edit in a customer box clear
                            // the stale fields again.
                            IsClear = true;
                            DialogHelper.ShowWarningMessage(string.Format(MivoLix.Views.Common.LanguageResource.GetLanguage("Message_WrongCustomerName"), CustomerName));
                        }
                        else if (1 == lstCustomer.Count)
                        {
                            displayCustomerInfo(lstCustomer);
                        }
                        else
                        {
                            var customerSCO = new customerSCO()
                            {
                                fullName = new searchTextVO
                                {
                                    eq = CustomerName
                                },
                                maxResult = BriviRen.Framework.Constants.MAX_RECORD
                            };
                            var list = customerService.SearchCustomer(customerSCO);
                            var allResult = list.ToList<customerVO>();
                            var cusAdvSearchDialogModel = new CustomerAdvanceSearch_DlgModel(false)
                            {
                                IsOverrideOnFinishSearch = true
                            };

                            // IsClear stays false while the dialog is open so fields it fills are
                            // not wiped by ChangeNameTextbox; it is restored only if the dialog
                            // returns false.
                            IsClear = false;
                            cusAdvSearchDialogModel.FullName = CustomerName;
                            cusAdvSearchDialogModel.Result.Clear();
                            cusAdvSearchDialogModel.Result.AddRange(allResult);
                            cusAdvSearchDialogModel.Parent = this;
                            cusAdvSearchDialogModel.isSaleScreen = true;
                            cusAdvSearchDialogModel.CurrentPage = 1;
                            if (!MainView.WindowManager.ShowDialog(cusAdvSearchDialogModel))
                            {
                                IsClear = true;
                            }
                        }
                    }
                }
                else
                {
                    if (null != CustomerHelperObj)
                    {
                        CustomerHelperObj.Clear(true);
                    }
                    throw new Exception("Parameter must not be null");
                }
            }
            catch (Exception ex)
            {
                logWriter.Write(string.Format("[POS] Exception while calling SearchCustomerByName, ex = [{0}]", ex.ToString()), "General", 3);
            }
        }
        /// <summary>
        /// The type argument names the box being edited: 1 is customer ID, 2 name, 3 phone and 4
        /// barcode. Each branch keeps that box and empties the other three, the membership and both
        /// point counters. Nothing happens unless IsClear is true. A type outside 1–4 still clears
        /// the helpers and raises the notifications, but changes no field.
        /// </summary>
        public void ChangeNameTextbox(TextChangedEventArgs e, int type)
        {
            if (IsClear)
            {
                TextBox tb = e.Source as TextBox;
                // CRM promotions are removed whenever the ID box changes, even when the box is not
                // focused.
                if (1 == type)
                {
                    ClearCRMProgram();
                }
                // Only edits in the focused box clear the others, so text set from code into an
                // unfocused box leaves the rest intact.
                if (tb.IsFocused)
                {
                    if (1 == type)
                    {
                        CustomerName = "";
                        CustomerPhone = "";
                        CustomerBarcode = "";
                        // Backing fields are written directly, so their setters raise nothing; the
                        // notifications below cover them.
                        _customer_memberShip = "";
                        _customerPointTotal = 0;
                        _customerPointUsed = 0;
                    }
                    else if (2 == type)
                    {
                        CustomerID = "";
                        CustomerPhone = "";
                        CustomerBarcode = "";
                        _customer_memberShip = "";
                        _customerPointTotal = 0;
                        _customerPointUsed = 0;
                    }
                    else if (3 == type)
                    {
                        CustomerID = "";
                        CustomerName = "";
                        CustomerBarcode = "";
                        _customer_memberShip = "";
                        _customerPointTotal = 0;
                        _customerPointUsed = 0;
                    }
                    else if (4 == type)
                    {
                        CustomerID = "";
                        CustomerName = "";
                        CustomerPhone = "";
                        _customer_memberShip = "";
                        _customerPointTotal = 0;
                        _customerPointUsed = 0;
                    }

                    if (null != this.CustomerHelperObj)
                    {
                        this.CustomerHelperObj.Clear(true);
                        this.CustomerHelperObj.HasResult = false;
                    }

                    if (this.AlertHelperObj != null)
                    {
                        this.AlertHelperObj.Clear(false);
                    }

                    // All eight properties are raised, including the derived CustomerPointRemain,
                    // because both point counters were reset.
                    NotifyOfPropertyChange(() => CustomerID);
                    NotifyOfPropertyChange(() => CustomerName);
                    NotifyOfPropertyChange(() => CustomerPhone);
                    NotifyOfPropertyChange(() => CustomerMembership);
                    NotifyOfPropertyChange(() => CustomerPointTotal);
                    NotifyOfPropertyChange(() => CustomerPointUse);
                    NotifyOfPropertyChange(() => CustomerPointRemain);
                    NotifyOfPropertyChange(() => CustomerBarcode);
                }
            }
        }
        /// <summary>
        /// Removes everything tied to the CRM promotion type: earning values and methods, formulas,
        /// minus-point allowances, confirmations, applied promotions, bill promotions, promotion
        /// item lines and per-item earning points and promotions. It then rebuilds the items and
        /// bill. Nothing runs unless at least one applied promotion has the CRM type.
        /// </summary>
        private void ClearCRMProgram()
        {

            if (ListPromotionApplied != null && ListPromotionApplied.Count() > 0)
            {
                // This local shadows the property and holds a deferred query over the CRM entries,
                // so it is re-evaluated each time it is used.
                var ListPromotionApplied = this.ListPromotionApplied.Where(x => x.Type == Constants.PROMOTION_TYPE_CRM);
                if (ListPromotionApplied != null && ListPromotionApplied.Count() > 0)
                {
                    if (EarningPointValue != null)
                    {
                        this.EarningPointValue.Remove(Constants.PROMOTION_TYPE_CRM);
                    }
                    if (EarningAppliedMethod != null)
                    {
                        this.EarningAppliedMethod.Remove(Constants.PROMOTION_TYPE_CRM);
                    }

                    if (ListEarningPointFormular != null)
                    {
                        // Formula keys end with a dash plus the CRM type constant. The keys are
                        // copied with ToList because removing from the dictionary while
                        // enumerating its Keys would throw.
                        var listEarningPointFormularCRM = ListEarningPointFormular.Keys.Where(x => x.EndsWith("-" + Constants.PROMOTION_TYPE_CRM)).ToList();
                        foreach (var code in listEarningPointFormularCRM)
                        {
                            ListEarningPointFormular.Remove(code);
                        }


                    }

                    // The whole cache is cleared, not only its CRM entries.
                    IoC.Get<ICache>().ClearAll();
                    //Xoa point CRM trong AllowMinusEarningPoint

                    var listAllowMinusEarningPoint = AllowMinusEarningPoint.Where(x => x.Value.Type == Constants.PROMOTION_TYPE_CRM).ToList();
                    // The matching entries are snapshotted with ToList before removal. Each is
                    // removed from both dictionaries by its promotion's Code, so
                    // AllowMinusEarningPoint and EarningPointMinus stay in step.
                    if (listAllowMinusEarningPoint != null)
                    {
                        foreach (var code in listAllowMinusEarningPoint)
                        {
                            var promotionCode = code.Value.Code;
                            AllowMinusEarningPoint.Remove(promotionCode);
                            EarningPointMinus.Remove(promotionCode);
                        }
                    }

                    // All pending confirmations are cleared, not only the CRM ones.
                    ListPromotionConfirm.Clear();

                    if (this.ListPromotionApplied != null)
                    {
                        // The CRM entries are materialized first so RemoveRange is not fed a query
                        // over the list it is changing.
                        var listpromotionApplied = this.ListPromotionApplied.Where(x => x.Type == Constants.PROMOTION_TYPE_CRM).ToList();
                        this.ListPromotionApplied.RemoveRange(listpromotionApplied);
                    }

                    if (BillInfo != null && BillInfo.BillPromotions != null)
                        BillInfo.BillPromotions.RemoveAll(x => x.PromotionType == Constants.PROMOTION_TYPE_CRM);

                    // Lines created by a CRM promotion (hasPromotion set) are removed whole;
                    // ToArray snapshots them before the removal.
                    var itemToRemove = ItemsSource.Where(x => x.hasPromotion && x.PromotionType == Constants.PROMOTION_TYPE_CRM).ToArray();

                    ItemsSource.RemoveRange(itemToRemove);

                    // Items are merged and notified only when lines remain, while UpdateBill below
                    // runs even when the list is empty.
                    if (ItemsSource != null && ItemsSource.Any())
                    {
                        foreach (var item in ItemsSource)
                        {
                            if (item.ItemEarningPoints != null)
                            {
                                item.ItemEarningPoints.RemoveAll(x => x.PromotionType == Constants.PROMOTION_TYPE_CRM);
                            }
                            if (item.ItemPromotions != null)
                            {
                                item.ItemPromotions.RemoveAll(x => x.PromotionType == Constants.PROMOTION_TYPE_CRM);
                            }
                        }
                        NotifyAll();
                        MergeItemSource();
                    }
                    NotifyAll();
                    UpdateBill();
                    this.ListPromotionApplied.RemoveRange(ListPromotionApplied);
                }
            }
        }
        /// <summary>
        /// Works like SearchCustomerByName but matches on the phone box. The emptiness check uses
        /// no Trim. The dialog receives the phone after PoSHelper.GetCodeFromMeargedValue, while
        /// both searches use CustomerPhone as typed.
        /// </summary>
        public void SearchCustomerByPhone(object obj)
        {
            try
            {
                if (obj is KeyEventArgs)
                {
                    if (Key.Return == (obj as KeyEventArgs).Key && !StringUtils.isStringEmpty((CustomerPhone)))
                    {
                        var customerService = CALDAVIOUnityContainer.Current.GetInstance<CustomerLocalService>();
                        // Only the second argument, the phone, is given; the other two are passed
                        // as null.
                        List<BriviRen.DBEntity.customer_tbl> lstCustomer = customerService.SearchCustomer(null, CustomerPhone, null);
                        if (lstCustomer.Count == 0)
                        {
                            IsClear = true;
                            DialogHelper.ShowWarningMessage(string.Format(MivoLix.Views.Common.LanguageResource.GetLanguage("Message_WrongCustomerPhone"), CustomerPhone));
                        }
                        else if (1 == lstCustomer.Count)
                        {
                            displayCustomerInfo(lstCustomer);
                        }
                        else
                        {
                            var customerSCO = new customerSCO()
                            {
                                phone = new searchTextVO
                                {
                                    eq = CustomerPhone
                                },
                                maxResult = BriviRen.Framework.Constants.MAX_RECORD
                            };
                            var list = customerService.SearchCustomer(customerSCO);
                            var allResult = list.ToList<customerVO>();
                            var cusAdvSearchDialogModel = new CustomerAdvanceSearch_DlgModel(false)
                            {
                                IsOverrideOnFinishSearch = true
                            };
                            // IsClear is held false for the dialog's lifetime and restored only if
                            // the dialog returns false.
                            IsClear = false;
                            cusAdvSearchDialogModel.Phone = PoSHelper.GetCodeFromMeargedValue(CustomerPhone);
                            cusAdvSearchDialogModel.Result.Clear();
                            cusAdvSearchDialogModel.Result.AddRange(allResult);
                            cusAdvSearchDialogModel.Parent = this;
                            cusAdvSearchDialogModel.isSaleScreen = true;
                            cusAdvSearchDialogModel.CurrentPage = 1;
                            if (!MainView.WindowManager.ShowDialog(cusAdvSearchDialogModel))
                            {
                                IsClear = true;
                            }
                        }
                    }
                }
                else
                {
                    if (null != CustomerHelperObj)
                    {
                        CustomerHelperObj.Clear(true);
                    }
                    throw new Exception("Parameter must not be null");
                }
            }
            catch (Exception ex)
            {
                logWriter.Write(string.Format("[POS] Exception while calling SearchCustomerByPhone, ex = [{0}]", ex.ToString()), "General", 3);
            }
        }
        /// <summary>
        /// Fills the customer boxes from the first customer in the list; the rest are ignored. The
        /// three autocompletes are switched off around the assignments and the helper search, then
        /// switched back on. Afterwards it updates points and the bill, re-arms IsClear and raises
        /// OnFinishSearchCustomer with null event data. It returns the chosen customer.
        /// </summary>
        private customer_tbl displayCustomerInfo(List<BriviRen.DBEntity.customer_tbl> customers)
        {
            // IsClear is false during the assignments so ChangeNameTextbox ignores the text
            // changes they cause.
            IsClear = false;
            var customer = customers.First();
            CallSetAutoCompleteStatus(AutoCompleteType.CustomerID, false);
            CallSetAutoCompleteStatus(AutoCompleteType.CustomerPhone, false);
            CallSetAutoCompleteStatus(AutoCompleteType.CustomerName, false);
            CustomerID = customer.customer_code;
            // The display name is last name, a space, then first name.
            CustomerName = customer.last_name + " " + customer.first_name;
            CustomerPhone = string.Empty;
            // The phone is built from tel_2 and tel_3: "0901" and "0902" give "0901 - 0902", and
            // tel_3 alone gives " - 0902".
            if (!string.IsNullOrWhiteSpace(customer.tel_2))
                CustomerPhone = customer.tel_2;
            if (!string.IsNullOrWhiteSpace(customer.tel_3))
                CustomerPhone = CustomerPhone + " - " + customer.tel_3;
            CustomerFirstName = customer.first_name;
            CustomerLastName = customer.last_name;
            NotifyOfPropertyChange(() => CustomerID);
            NotifyOfPropertyChange(() => CustomerName);
            NotifyOfPropertyChange(() => CustomerPhone);
            CustomerHelperObj.DoSearch();

            // Membership is looked up after the helper search and before points are recomputed.
            SearchMemberShip();

            CallSetAutoCompleteStatus(AutoCompleteType.CustomerID, true);
            CallSetAutoCompleteStatus(AutoCompleteType.CustomerPhone, true);
            CallSetAutoCompleteStatus(AutoCompleteType.CustomerName, true);
            UpdateCustomerPoints();
            UpdateBill();

            IsClear = true;
            if (OnFinishSearchCustomer != null)
                OnFinishSearchCustomer(this, null);
            return customer;
        }

        /// <summary>
        /// Rebuilds the salesperson list from staff with the BA title, one Person per staff row,
        /// and raises LstSalesman. A null or empty result leaves an empty list.
        /// </summary>
        void RefreshLstSalesman()
        {
            // The old collection is emptied before it is replaced, so anything still bound to it
            // is left empty rather than stale.
            LstSalesman.Clear();
            var staffService = CALDAVIOUnityContainer.Current.
                        GetInstance<BriviRen.Services.LocalService.IUserLocalService>();
            var allStaff = staffService.SearchStaffByTitle(Constants.STAFF_TITLE_BA);
            LstSalesman = new BindableCollection<Person>();
            if (allStaff != null && allStaff.Count() > 0)
            {
                foreach (var staff in allStaff)
                {
                    var res = (new Person(staff));

                    LstSalesman.Add(res);
                }
            }
            NotifyPropertyChanged("LstSalesman");
        }

        /// <summary>
        /// Loads salespeople only on an open while the list is empty, and a null combo box is
        /// ignored. If no staff are found, the list stays empty and each later open queries again.
        /// </summary>
        public void OnSalesmanDropDownOpened(ComboBox p_Cmb)
        {
            if (p_Cmb != null && LstSalesman.Count == 0)
            {
                using (RmsEntities model = CALDAVIOCommonServicesProvider.Current.CALDAVIOEntities)
                {
                    // RefreshLstSalesman reads the staff table through a new context, so
                    // recently changed staff are included in the salesperson list.
                    RefreshLstSalesman();
                }
                // Shared connections are closed after the context block has ended.
                SQLConnectionManager.CloseSharedConnections();
            }
        }
    }
}
