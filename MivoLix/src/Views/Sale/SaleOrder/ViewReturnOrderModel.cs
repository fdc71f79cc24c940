/*
 * Records a sale return for a customer. Pressing Enter in the customer code field looks the
 * customer up and lists that customer's saved sale orders from a local XML file. Choosing an order
 * shows its items and resets the return amounts. Each added item is copied into the return list
 * and the totals are recomputed. Save runs the inventory and deadline checks through the
 * IDataErrorInfo indexer, copies the screen state into a ReturnSaleOrderVO, appends it to a second
 * XML file and closes the tab. The validate and hasError flags are shared between Save, Revalidate
 * and the indexer, so their order of use matters.
 */
using Caliburn.Micro;
using BriviRen.Framework;
using BriviRen.ServicesInterface.MDITab;
using BriviRen.Services.InventoryServices;
using BriviRen.Services.LocalService;
using BriviRen.Report.Services;
using BriviRen.UserCtrls.DialogHelper;
using BriviRen.WSProxy.WcfInventoryService;
using BriviRen.WSProxy.WcfSaleService;
using Microsoft.Practices.EnterpriseLibrary.Logging;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Windows.Input;
using System.Xml.Serialization;
using BriviRen.Language;
using MivoLix.Views.Sale.Objects;
using MivoLix.Views.Sale;
using MivoLix.Views.Common;
using BriviRen.Common.PoS;
using BriviRen.Common;

namespace MivoLix.Views.Sale.SaleOrder
{
    /// <summary>
    /// Bound fields get their error text from the indexer below, but errors are only produced while
    /// Save has switched validation on.
    /// </summary>
    class ViewReturnOrderModel : MDITabViewBase<BriviRen.Services.InventoryServices.ISSMInventoryService>, IDataErrorInfo
    {
        #region Properties

        /// <summary>
        /// Save passes this backing field by ref to GetReturnSaleOrder, which fills it in place.
        /// The property raises no change notification.
        /// </summary>
        private ReturnSaleOrderVO returnSaleOrder;
        public ReturnSaleOrderVO ReturnSaleOrder
        {
            get { return returnSaleOrder; }
            set { returnSaleOrder = value; }
        }
        
        /// <summary>
        /// Resolved from the container when the field is initialised, and used only by Save to
        /// generate the receipt number.
        /// </summary>
        private BriviRen.Services.LocalService.IMasterLocalService masterLocalService = BriviRen.Framework.CALDAVIOUnityContainer.Current.GetInstance<BriviRen.Services.LocalService.IMasterLocalService>();
        
        /// <summary>
        /// Both paths are relative, so they resolve against the process working directory. The sale
        /// order file must already exist, because LoadSaleOrderFile opens it with FileMode.Open.
        /// </summary>
        private string xmlSaleOrderPath = @"XmlData/SavedSaleOrder/SavedSaleOrder.xml";
        public string xmlReturnSaleOrderPath = @"XmlData/ReturnSaleOrder.xml";

        private BindableCollection<OrderInfo> listSaleOrder;
        public BindableCollection<OrderInfo> ListSaleOrder
        {
            get { return listSaleOrder; }
            set
            {
                listSaleOrder = value;
                NotifyOfPropertyChange(() => ListSaleOrder);
            }
        }

        private OrderInfo selectedSaleOrder;
        public OrderInfo SelectedSaleOrder
        {
            get { return selectedSaleOrder; }
            set
            {
                selectedSaleOrder = value;
                NotifyOfPropertyChange(() => SelectedSaleOrder);
            }
        }

        /// <summary>
        /// OnSelectedSaleOrderChanged assigns the selected order's own Items list here rather than
        /// a copy.
        /// </summary>
        private List<ItemWrapper> listItems;
        public List<ItemWrapper> ListItems
        {
            get { return listItems; }
            set
            {
                listItems = value;
                NotifyOfPropertyChange(() => ListItems);
            }
        }

        ItemWrapper selectedItem;
        public ItemWrapper SelectedItem
        {
            get { return selectedItem; }
            set
            {
                selectedItem = value;
                NotifyOfPropertyChange(() => SelectedItem);
            }
        }

        /// <summary>
        /// Holds the items chosen for return. These are the same ItemWrapper objects shown in
        /// ListItems. Nothing prevents adding one item twice, in which case its price is counted
        /// twice in the total.
        /// </summary>
        private BindableCollection<ItemWrapper> listReturnItems;
        public BindableCollection<ItemWrapper> ListReturnItems
        {
            get { return listReturnItems; }
            set
            {
                listReturnItems = value;
                NotifyOfPropertyChange(() => ListReturnItems);
            }
        }

        private inventoryVO[] inventoryList;
        public inventoryVO[] InventoryList
        {
            get { return inventoryList; }
            set
            {
                inventoryList = value;
                NotifyOfPropertyChange("InventoryList");
            }
        }

        private inventoryVO selectedInventory;
        public inventoryVO SelectedInventory
        {
            get { return selectedInventory; }
            set
            {
                selectedInventory = value;
                NotifyOfPropertyChange("SelectedInventory");
            }
        }

        private string selectedPaymentTerm;
        public string SelectedPaymentTerm
        {
            get { return selectedPaymentTerm; }
            set
            {
                selectedPaymentTerm = value;
                NotifyOfPropertyChange("SelectedPaymentTerm");
            }
        }

        private string selectedPaymentBy;
        public string SelectedPaymentBy
        {
            get { return selectedPaymentBy; }
            set
            {
                selectedPaymentBy = value;
                NotifyOfPropertyChange("SelectedPaymentBy");
            }
        }

        /// <summary>
        /// CustomerCode and CustomerName read and write through this helper. When DoSearch changes
        /// the helper directly, no setter runs, so the caller must raise the notifications itself.
        /// </summary>
        public CustomerHelper CustomerHelperObj { get; private set; }

        public string CustomerCode
        {
            get { return CustomerHelperObj.CustomerID; }
            set
            {
                CustomerHelperObj.CustomerID = value;
                NotifyOfPropertyChange(() => CustomerCode);
            }
        }

        public string CustomerName
        {
            get { return CustomerHelperObj.CustomerName; }
            set
            {
                CustomerHelperObj.CustomerName = value;
                NotifyOfPropertyChange(() => CustomerName);
            }
        }

        private DateTime? deadline;
        public DateTime? Deadline
        {
            get { return deadline; }
            set
            {
                deadline = value;
                NotifyOfPropertyChange(() => Deadline);
            }
        }

        private decimal totalPaymentAmount;
        public decimal TotalPaymentAmount
        {
            get { return totalPaymentAmount; }
            set
            {
                totalPaymentAmount = value;
                NotifyOfPropertyChange(() => TotalPaymentAmount);
            }
        }

        private decimal remainingAmount;
        public decimal RemainingAmount
        {
            get { return remainingAmount; }
            set
            {
                remainingAmount = value;
                NotifyOfPropertyChange(() => RemainingAmount);
            }
        }

        /// <summary>
        /// Setting the claim also recomputes RemainingAmount. For example, with a total of 500, a
        /// claim of 100 and a prompt payment of 50, the remaining amount is 350.
        /// </summary>
        private decimal claimAmount;
        public decimal ClaimAmount
        {
            get { return claimAmount; }
            set
            {
                claimAmount = value;
                UpdateRemainingAmount();
                NotifyOfPropertyChange(() => ClaimAmount);
            }
        }

        private decimal promptPaymentAmount;
        public decimal PromptPaymentAmount
        {
            get { return promptPaymentAmount; }
            set
            {
                promptPaymentAmount = value;
                UpdateRemainingAmount();
                NotifyOfPropertyChange(() => PromptPaymentAmount);
            }
        }

        public bool CanViewList { get; set; }

        /// <summary>
        /// validate gates the indexer. hasError is sticky: any error message returned sets it, and
        /// only the end of Save clears it again.
        /// </summary>
        public bool validate = false;
        public bool hasError = false;

        public string Error
        {
            get { return null; }
        }

        /// <summary>
        /// Only SelectedInventory and Deadline are checked, and any other property name yields
        /// null. While validate is false every lookup returns null, so no field shows an error
        /// until Save runs.
        /// </summary>
        public string this[string propertyName]
        {
            get
            {
                string result = null;
                if (validate)
                {
                    switch (propertyName)
                    {
                        case "SelectedInventory":
                            result = ValidateInventory();
                            break;
                        case "Deadline":
                            result = ValidateDeadline();
                            break;
                    }
                    // Revalidate all buttons that depend on validation
                    CommandManager.InvalidateRequerySuggested();
                }
                if (result != null)
                    hasError = true;
                return result;
            }
        }

        /// <summary>
        /// Assigning each property to itself raises PropertyChanged, which makes the bindings query
        /// the indexer again. Save depends on that lookup setting hasError before the flag is
        /// tested.
        /// </summary>
        public void Revalidate()
        {
            Deadline = Deadline; // Cause property changed notification to bubble up
            SelectedInventory = SelectedInventory;
        }
        #endregion

        /// <summary>
        /// Throws out of CheckPermission if the user lacks the view permission. CanViewList comes
        /// from a separate list permission. Inventories are fetched by a synchronous service call
        /// filtered by the terminal's channel.
        /// </summary>
        public ViewReturnOrderModel()
        {
            CheckPermission(ListOperationName_New.V_Return_Ord);
            CanViewList = HavePermission(ListOperationName_New.V_Return_Ord_L);
            NotifyOfPropertyChange(() => CanViewList);
            ReturnSaleOrder = new ReturnSaleOrderVO();
            ListReturnItems = new BindableCollection<ItemWrapper>();

            inventorySCO inventOri = new inventorySCO();
            inventOri.channel = BriviRen.Framework.Config.GetInstance.Terminal.Channel;
            InventoryList = CALDAVIOUnityContainer.Current.GetInstance<ISSMInventoryService>().searchInventory(inventOri);
            
            CustomerHelperObj = new CustomerHelper();
        }

        #region FunctionHandle
        #region Ham xu ly su kien
        /// <summary>
        /// Any change of order discards the previous return selection. Zeroing ClaimAmount and
        /// PromptPaymentAmount also runs UpdateRemainingAmount each time, which gives 0 - (0 + 0) =
        /// 0.
        /// </summary>
        public void OnSelectedSaleOrderChanged()
        {
            try
            {
                if (SelectedSaleOrder != null)
                {
                    ListItems = SelectedSaleOrder.Items;
                    ListReturnItems.Clear();
                    TotalPaymentAmount = 0;
                    RemainingAmount = 0;
                    ClaimAmount = 0;
                    PromptPaymentAmount = 0;                 
                }
            }
            catch (Exception ex)
            {
                logWriter.Write("Exception {0}", ex.Message);
            }
        }
        public void OnSelectedItemChanged()
        {
            try
            {
                ItemWrapper currentItem = SelectedItem;
            }
            catch (Exception ex)
            {
                logWriter.Write("Exception {0}", ex.Message);
            }
        }
        #endregion Ham su ly su kien

        #region Ham su dung rieng cho viec xuat hoa don
        /// <summary>
        /// Deserializes the whole saved-order file and keeps only orders whose CustomerCode equals
        /// the current code. string.Equals here is ordinal, so matching is case-sensitive. Failures
        /// are logged and not rethrown.
        /// </summary>
        public void LoadSaleOrderFile()
        {
            try
            {
                XmlSaleOrder savedSaleOrders = new XmlSaleOrder();
                FileStream fileStream = new FileStream(xmlSaleOrderPath, FileMode.Open);
                XmlSerializer serializer2 = new XmlSerializer(typeof(XmlSaleOrder));
                savedSaleOrders = (XmlSaleOrder)serializer2.Deserialize(fileStream);
                fileStream.Close();
                var saleOrderList = savedSaleOrders.SaleOrderList;
                // A fresh collection replaces the previous one, so orders from an earlier customer
                // search are dropped.
                ListSaleOrder = new BindableCollection<OrderInfo>();
                foreach (var order in saleOrderList)
                {
                    if (order.CustomerCode.Equals(CustomerCode))
                    ListSaleOrder.Add(order);
                }
            }
            catch (Exception ex)
            {
                logWriter.Write("Exception {0}", ex.Message);
            }
        }

        /// <summary>
        /// Returns every return order already saved. Unlike LoadSaleOrderFile, it logs and then
        /// rethrows, so a read failure reaches Save and its caller.
        /// </summary>
        public List<ReturnSaleOrderVO> LoadReturnSaleOrderFile()
        {
            List<ReturnSaleOrderVO> listReturnOrder = new List<ReturnSaleOrderVO>();
            try
            {
                ReturnSaleOrderXml savedReturnSaleOrders = new ReturnSaleOrderXml();
                // OpenOrCreate creates an empty file when none exists, so a first run does not
                // fail on a missing file.
                FileStream fileStream = new FileStream(xmlReturnSaleOrderPath, FileMode.OpenOrCreate);
                XmlSerializer serializer2 = new XmlSerializer(typeof(ReturnSaleOrderXml));
                try
                {
                    savedReturnSaleOrders = (ReturnSaleOrderXml)serializer2.Deserialize(fileStream);
                }
                catch
                {
                    // Deserializing an empty stream throws. A zero-length file is therefore
                    // treated as an empty list. A non-empty file that cannot be parsed is closed
                    // and the error is rethrown.
                    if (fileStream.Length > 0)
                    {
                        fileStream.Close();
                        throw;
                    }
                    savedReturnSaleOrders = new ReturnSaleOrderXml();
                    savedReturnSaleOrders.ListReturnSaleOrder = new List<ReturnSaleOrderVO>();
                }
                fileStream.Close();
                listReturnOrder = savedReturnSaleOrders.ListReturnSaleOrder;

            }
            catch (Exception ex)
            {
                logWriter.Write("Exception {0}", ex.Message);
                throw;
            }

            return listReturnOrder;
        }

        /// <summary>
        /// Copies the screen state into the given object. Inventory and order fields are left as
        /// they were when nothing is selected. A null payment term or payment method is stored as
        /// "".
        /// </summary>
        public void GetReturnSaleOrder(ref ReturnSaleOrderVO returnSale)
        {
            try
            {
                if (SelectedInventory != null)
                {
                    returnSale.InventoryCode = SelectedInventory.inventoryCode;
                    returnSale.InventoryName = SelectedInventory.inventoryName;
                }
                if (SelectedSaleOrder != null)
                {
                    returnSale.OrderNumber = SelectedSaleOrder.OrderNumber;
                }
                returnSale.PaymentBy = SelectedPaymentBy != null ? SelectedPaymentBy : "";
                returnSale.PaymentTerm = SelectedPaymentTerm != null ? SelectedPaymentTerm : "";
                returnSale.CustomerCode = CustomerCode;
                returnSale.CustomerName = CustomerName;
                returnSale.TotalPaymentAmount = TotalPaymentAmount;
                returnSale.RemainingAmount = RemainingAmount;
                returnSale.ClaimAmount = ClaimAmount;
                returnSale.PromptPaymentAmount = PromptPaymentAmount;
                // A new list is built, so later changes to ListReturnItems do not change which
                // items the saved object holds. The ItemWrapper objects themselves are still
                // shared.
                returnSale.Items = new List<ItemWrapper>();
                returnSale.Items.AddRange(ListReturnItems);
                returnSale.Deadline = Deadline;
            }
            catch (Exception ex)
            {
                logWriter.Write("Exception {0}", ex.Message);
            }
        }
        #endregion Ham su dung rieng cho viec xuat hoa don

        #region Buttons Function
        /// <summary>
        /// Does nothing when no item is selected.
        /// </summary>
        public void AddReturnItem()
        {
            try
            {
                if (SelectedItem != null)
                {
                    ListReturnItems.Add(SelectedItem);
                    // The total is refreshed first, then RemainingAmount is recomputed from it.
                    UpdateTotalPaymentAmount();
                    UpdateRemainingAmount();
                }
            }
            catch (Exception ex)
            {
                logWriter.Write("Exception {0}", ex.Message);
            }
        }
        /// <summary>
        /// Validation is switched on only around Revalidate. When nothing reported an error, Save
        /// numbers the return with a generated receipt ID, fills it, appends it to the return file,
        /// confirms to the user and closes the tab.
        /// </summary>
        public void Save()
        {
            try
            {
                validate = true;
                Revalidate();
                validate = false;
                if (hasError == false)
                {
                    // The ID is generated with the "RS" prefix, the store's DB code and the length
                    // argument 14, as passed to the local service.
                    ReturnSaleOrder.ReceiptNo = masterLocalService.GenerateID("RS", Config.GetInstance.Store.DBCode, 14);
                    GetReturnSaleOrder(ref returnSaleOrder);
                    // The whole file is read back and rewritten with the new entry appended. A
                    // missing or empty file yields an empty list, so saving then starts a new
                    // file holding only this return. An unreadable file stops the save.
                    List<ReturnSaleOrderVO> listReturnOrder = LoadReturnSaleOrderFile();
                    listReturnOrder.Add(ReturnSaleOrder);
                    ReturnSaleOrderXml savedReturnSaleOrders = new ReturnSaleOrderXml();
                    savedReturnSaleOrders.ListReturnSaleOrder = listReturnOrder;
                    savedReturnSaleOrders.CustomerCode = string.Empty;
                    // FileMode.Create truncates any existing file, so the file is replaced by the
                    // full list of earlier returns plus the new one.
                    FileStream fileStream = new FileStream(xmlReturnSaleOrderPath, FileMode.Create);
                    XmlSerializer serializer2 = new XmlSerializer(typeof(ReturnSaleOrderXml));
                    serializer2.Serialize(fileStream, savedReturnSaleOrders);
                    fileStream.Close();
                    DialogHelper.ShowInformationMessage(MivoLix.Views.Common.LanguageResource.DataSavedSuccess);
                    TryClose();

                }
                // Cleared whether or not the save went ahead, so the next attempt starts without
                // the error flag.
                hasError = false;
            }
            catch (Exception ex)
            {
                // Exceptions from loading or writing the file are passed on to the caller.
                throw ex;
            }
        }

        #endregion

        #region KeyDown Search Code
        /// <summary>
        /// Receives the key event args from the view and reacts only to Return. After the customer
        /// lookup, both customer properties are re-notified because the helper bypasses their
        /// setters. The order list is then reloaded for the customer that was found.
        /// </summary>
        public void SearchCustomerByCode(object obj)
        {
            KeyEventArgs e = obj as KeyEventArgs;
            if (e != null && Key.Return == e.Key)
            {
                CustomerHelperObj.DoSearch();
                NotifyOfPropertyChange(() => CustomerCode);
                NotifyOfPropertyChange(() => CustomerName);
                LoadSaleOrderFile();
            }
        }
        #endregion
        
        /// <summary>
        /// Sums SellPriceVND over the return list. For example, items priced 120000 and 80000 give
        /// 200000. Each += goes through the property setter, which raises a notification on every
        /// step.
        /// </summary>
        public void UpdateTotalPaymentAmount()
        {
            TotalPaymentAmount = 0;
            foreach (var item in ListReturnItems)
            {
                TotalPaymentAmount += item.SellPriceVND;
            }
            NotifyOfPropertyChange(() => TotalPaymentAmount);
        }

        /// <summary>
        /// Computes the total minus the claim and the prompt payment. Nothing stops the result
        /// going negative: a total of 100, a claim of 80 and a prompt payment of 50 give -30. The
        /// RemainingAmount setter raises its own notification.
        /// </summary>
        public void UpdateRemainingAmount()
        {
            RemainingAmount = TotalPaymentAmount - (ClaimAmount + PromptPaymentAmount);
            NotifyOfPropertyChange(() => TotalPaymentAmount);
        }

        /// <summary>
        /// Returns the localized message when no inventory is chosen, otherwise null.
        /// </summary>
        private string ValidateInventory()
        {
            if (SelectedInventory == null)
            {
                return MivoLix.Views.Common.LanguageResource.MustChooseInventory;
            }
            return null;
        }

        /// <summary>
        /// Returns the localized message when no deadline is set, otherwise null.
        /// </summary>
        private string ValidateDeadline()
        {
            if (IsDateMissing(Deadline))
            {
                return MivoLix.Views.Common.LanguageResource.MustInputDeadline;
            }
            return null;
        }

        /// <summary>
        /// True only when the nullable date holds no value. Any date, including DateTime.MinValue,
        /// counts as present.
        /// </summary>
        private static bool IsDateMissing(DateTime? value)
        {
            if (value.HasValue) return false;
            return true;
        }
        /// <summary>
        /// True for null, empty or whitespace-only text.
        /// </summary>
        private static bool IsStringMissing(string value)
        {
            return String.IsNullOrEmpty(value) || value.Trim() == String.Empty;
        }
        #endregion
    }
}
