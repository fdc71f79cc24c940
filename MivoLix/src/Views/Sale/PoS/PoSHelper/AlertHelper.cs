/*
 * Holds the current customer's birthday, membership and allergy data and shows POS alerts from it.
 * Every dialog is shown modally through the main window's window manager, marshalled with
 * Execute.OnUIThread. CheckAllergy(itemVO) records each scanned item's ingredient info in
 * AllergiesItemInfo, keyed by SKU, and warns immediately on a match. The parameterless
 * CheckAllergy later re-checks every recorded item in one confirm dialog. Clear resets the
 * customer between sales. ItemSellStatus, CardType and OnOnHoldBill_SelectionChanged are plain
 * data holders.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Caliburn.Micro;

using MivoLix.Views.Common;
using MivoLix.Views.Sale.Objects;
using BriviRen.WSProxy.WcfCatalogService;
using BriviRen.Framework;
using BriviRen.Services.LocalService;
using BriviRen.UserCtrls.DialogHelper;
using BriviRen.Services.CustomerServices;

namespace MivoLix.Views.Sale.PoS.PoSHelper
{
    public class AlertHelper
    {
        public string CustomerName { get; set; }
        public int? BirthDay_Day { get; set; }
        public int? BirthDay_Month { get; set; }
        /// <summary>
        /// Only its keys are used: they are matched against the keys of each item's ingredient
        /// info.
        /// </summary>
        public Dictionary<string, string> AllergiesMap { get; set; }
        public string MembershipProgram { get; set; }
        public string MembershipLevel { get; set; }
        /// <summary>
        /// Holds exactly three strings (SKU, item name, comma-joined allergies) for the allergy
        /// message format.
        /// </summary>
        private List<string> AllergiesAlertContent;
        /// <summary>
        /// Maps SKU to that item's ingredient info. It grows as items are checked and shrinks when
        /// the customer declines an item or an item is removed.
        /// </summary>
        public Dictionary<string, AllergyVO> AllergiesItemInfo;

        public AlertHelper()
        {

        }
        /// <summary>
        /// AllergiesMap ends up as the same dictionary instance as obj's, because the new
        /// dictionary is replaced straight away. Membership fields are not copied.
        /// </summary>
        public AlertHelper(CustomerHelper obj)
        {
            this.BirthDay_Day = obj.BirthDay_Day;
            this.BirthDay_Month = obj.BirthDay_Month;
            this.CustomerName = obj.CustomerName;
            AllergiesItemInfo = new Dictionary<string, AllergyVO>();

            if (obj.AllergiesMap != null)
            {
                AllergiesMap = new Dictionary<string, string>();
                AllergiesMap = obj.AllergiesMap;
            }
        }

        /// <summary>
        /// Compares day and month with the local clock, ignoring the year. A birthday on 29
        /// February therefore only matches in leap years.
        /// </summary>
        public void CheckBirthday()
        {
            DateTime dtDate = DateTime.Now;
            if (BirthDay_Day.HasValue && BirthDay_Month.HasValue)
            {
                if (dtDate.Day == BirthDay_Day.Value && dtDate.Month == BirthDay_Month.Value)
                {
                    Execute.OnUIThread(() =>
                    {
                        ShowPopupAlert(1);
                    });
                }
            }
        }

        /// <summary>
        /// Returns false only when the customer declines the allergy popup. Items without
        /// ingredient info, or with no allergy match, return true.
        /// </summary>
        public bool CheckAllergy(itemVO item)
        {
            bool result = true;
            Dictionary<string, List<String>> itemInfo = null;

            itemInfo = CALDAVIOUnityContainer.Current.GetInstance<IInventoryLocalService>().GetAllergiesInfoByItem(item.itemId);

            if (itemInfo != null && itemInfo.Count > 0)
            {
                if (AllergiesItemInfo == null)
                {
                    AllergiesItemInfo = new Dictionary<string, AllergyVO>();
                }
                // The first record for a SKU is kept, and scanning the same SKU again does not
                // replace it.
                if (!AllergiesItemInfo.ContainsKey(item.sku))
                {
                    AllergiesItemInfo.Add(item.sku, new AllergyVO(item.sku, itemInfo));
                }
            }
            // Collects the values of ingredient keys the customer is allergic to. For example,
            // info {"milk":["lactose"],"nuts":["peanut","almond"]} with "nuts" in AllergiesMap
            // gives "peanut,almond".
            if (AllergiesMap != null && itemInfo != null)
            {
                List<string> allergies = new List<string>();
                foreach (KeyValuePair<string, List<string>> pair in itemInfo)
                {
                    if (AllergiesMap.ContainsKey(pair.Key))
                    {
                        allergies.AddRange(pair.Value);
                    }
                }
                if (allergies.Count > 0)
                {
                    AllergiesAlertContent = new List<string>();
                    AllergiesAlertContent.Add(item.sku);
                    AllergiesAlertContent.Add(item.itemNameVn);
                    AllergiesAlertContent.Add(allergies.Aggregate<string>((a, b) => a + "," + b));

                    // result is read after this call, so the return value relies on OnUIThread
                    // running the popup before it returns.
                    Execute.OnUIThread(() =>
                    {
                        result = ShowAllergyPopup();

                        if (!result)
                        {
                            // A declined item is dropped from the history so the later confirm
                            // list does not show it again.
                            AllergiesItemInfo.Remove(item.sku);
                        }
                    });
                }
            }
            return result;
        }
        /// <summary>
        /// Returns the SKUs the user ticks in the confirm dialog. It returns null when nothing
        /// matches, the dialog is not confirmed, or no item is ticked.
        /// </summary>
        public string[] CheckAllergy()
        {
            string[] result = null;
            // Nothing is checked when AllergiesItemInfo was nulled by Clear(true).
            if (AllergiesMap != null && AllergiesItemInfo != null && AllergiesItemInfo.Count > 0)
            {
                BindableCollection<AllergyVO> ItemIngredientList = new BindableCollection<AllergyVO>();
                foreach (KeyValuePair<string, AllergyVO> pair in AllergiesItemInfo)
                {
                    List<string> allergies = new List<string>();
                    foreach (KeyValuePair<string, List<string>> temp in pair.Value.IngredientDict)
                    {
                        if (AllergiesMap.ContainsKey(temp.Key))
                        {
                            allergies.AddRange(temp.Value);
                        }
                    }
                    if (allergies.Count > 0)
                    {
                        // The rebuilt AllergyVO carries only the matching allergies, not the
                        // item's full ingredient info.
                        AllergyVO VO = new AllergyVO(pair.Key, pair.Value.ItemName, allergies);
                        ItemIngredientList.Add(VO);
                    }
                }
                if (ItemIngredientList.Count > 0)
                {
                    Execute.OnUIThread(() =>
                    {
                        result = ShowConfirmAlert(ItemIngredientList);
                    });
                }
            }
            return result;
        }
        public void CheckMembership()
        {
            // Clear sets both strings to empty, so no loyalty alert shows after a reset.
            if (!String.IsNullOrEmpty(MembershipLevel) && !String.IsNullOrEmpty(MembershipProgram))
            {
                Execute.OnUIThread(() =>
                {
                    ShowPopupAlert(2);
                });
            }
        }
        /// <summary>
        /// type 1 is the birthday alert (customer name), type 2 the loyalty alert (name, level,
        /// program), and type 3 the allergy alert built from AllergiesAlertContent. Any other value
        /// leaves AlertContent unset.
        /// </summary>
        private void ShowPopupAlert(int type)
        {
            MivoLix.Views.Sale.AlertDlg alertDlg = new Sale.AlertDlg();
            alertDlg.AlertType = type;
            // Assumes the main window's DataContext is a MainWindowModel, since its WindowManager
            // shows the dialog.
            MainWindowModel mainWindowModel = System.Windows.Application.Current.MainWindow.DataContext as MainWindowModel;
            switch (type)
            {
                case 1:
                    alertDlg.AlertContent = CustomerName;
                    break;
                case 2:
                    string content = LanguageResource.GetLanguage("Alert/Loyalty");
                    alertDlg.AlertContent = string.Format(content, CustomerName, MembershipLevel, MembershipProgram);
                    break;
                case 3:
                    content = LanguageResource.GetLanguage("Alert/Allergy");
                    alertDlg.AlertContent = string.Format(content, AllergiesAlertContent[0], AllergiesAlertContent[1], AllergiesAlertContent[2]);
                    break;
            }
            mainWindowModel.WindowManager.ShowDialog(alertDlg);
        }
        private bool ShowAllergyPopup()
        {
            Sale.AlertAllegryModel alertDlg = new Sale.AlertAllegryModel();
            string content = LanguageResource.GetLanguage("Alert/Allergy");
            alertDlg.AlertContent = string.Format(content, AllergiesAlertContent[0], AllergiesAlertContent[1], AllergiesAlertContent[2]);
            MainWindowModel mainWindowModel = System.Windows.Application.Current.MainWindow.DataContext as MainWindowModel;
            bool? dialogRes = mainWindowModel.WindowManager.ShowDialog(alertDlg);
            // A null dialog result, such as a window closed without a choice, counts as declining.
            return (dialogRes.HasValue) ? dialogRes.Value : false;
        }
        private string[] ShowConfirmAlert(BindableCollection<AllergyVO> itemsSource)
        {
            string[] result = null;
            Alert.AllergyAlertConfirmViewModel allergyAlert = new Alert.AllergyAlertConfirmViewModel();
            allergyAlert.ItemsSource = itemsSource;
            MainWindowModel mainWindowModel = System.Windows.Application.Current.MainWindow.DataContext as MainWindowModel;
            bool? dialogRes = mainWindowModel.WindowManager.ShowDialog(allergyAlert);
            // Only a confirmed dialog can produce SKUs; the ticked rows are returned in list
            // order.
            if (dialogRes.HasValue && dialogRes.Value)
            {
                if (allergyAlert.ItemsSource.Where(x => x.IsCheck).Count() > 0)                
                {
                    result = allergyAlert.ItemsSource.Where(x => x.IsCheck).Select(x => x.SKU).ToArray();
                }
                
            }
            return result;
        }
        public void RemoveAllergyHistory(string sku)
        {
            // Removing a SKU that isn't recorded does nothing.
            if (AllergiesItemInfo != null && AllergiesItemInfo.Count > 0)
            {
                AllergiesItemInfo.Remove(sku);
            }
        }
        /// <summary>
        /// Resets the customer's fields. Item allergy history survives unless clearItemAllergy is
        /// true.
        /// </summary>
        public void Clear(bool clearItemAllergy = false)
        {
            CustomerName = "";
            BirthDay_Day = null;
            BirthDay_Month = null;
            AllergiesMap = null;
            AllergiesAlertContent = null;
            MembershipProgram = "";
            MembershipLevel = "";
            if (clearItemAllergy)
            {
                // Nulled rather than emptied, so CheckAllergy(itemVO) rebuilds it, and the
                // parameterless CheckAllergy skips it while null.
                AllergiesItemInfo = null;
            }
        }
    }
    /// <summary>
    /// A plain per-SKU holder of quantity and deleted or out-of-stock flags, with no logic of its
    /// own.
    /// </summary>
    public class ItemSellStatus
    {
        private bool l_bolForceAsReturnItem;
        private string sku;
        private decimal l_nRealQty;
        private decimal l_nMinQty;
        private bool l_bolInventoryDeleted;
        private bool l_bolInventoryDetailDeleted;
        private bool l_bolOutOfStock;

        public bool IsForceAsReturnItem
        {
            set { this.l_bolForceAsReturnItem = value; }
            get { return this.l_bolForceAsReturnItem; }
        }

        public string Sku
        {
            set { this.sku = value; }
            get { return this.sku; }
        }
        public decimal RealQty
        {
            set { this.l_nRealQty = value; }
            get { return this.l_nRealQty; }
        }
        public decimal MinQty
        {
            set { this.l_nMinQty = value; }
            get { return this.l_nMinQty; }
        }
        public bool IsInventoryDeleted
        {
            set { this.l_bolInventoryDeleted = value; }
            get { return this.l_bolInventoryDeleted; }
        }
        public bool IslInventoryDetailDeleted
        {
            set { this.l_bolInventoryDetailDeleted = value; }
            get { return this.l_bolInventoryDetailDeleted; }
        }
        public bool IsOutOfStock
        {
            set { this.l_bolOutOfStock = value; }
            get { return this.l_bolOutOfStock; }
        }
    }

    /// <summary>
    /// An ID and name pair; the setters raise no change notification.
    /// </summary>
    public class CardType : PropertyChangedBase
    {
        public int ID { get; set; }
        public String Name { get; set; }
    }

    /// <summary>
    /// Event data for an on-hold bill selection, carrying its code and its receipt.
    /// </summary>
    public class OnOnHoldBill_SelectionChanged : EventArgs
    {
        public String code { get; set; }
        public BriviRen.WSProxy.WcfSaleService.saleReceiptVO item { get; set; }
    }
}
