using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using BriviRen.Framework;
using BriviRen.ServicesInterface.MDITab;
using BriviRen.Services.InventoryServices;
using BriviRen.UserCtrls.DialogHelper;
using BriviRen.WSProxy.WcfInventoryService;
using Caliburn.Micro;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;
using Microsoft.Win32;
using MivoLix.Models.InventoryCheck;
using MivoLix.Views.Common;

namespace MivoLix.Views.Inventory
{
    /// <summary>
    /// Count entry of one stock-take request (AddPhysicalCountView). While the request is open
    /// (status 0) the user enters the quantities of the current pass (first or second count) by
    /// hand, by scanning a code, or from a scanner file, then saves or submits them; once counted
    /// (status 1) the system quantity can be overwritten with either count.
    /// </summary>
    public class AddPhysicalCountViewModel : MDITabViewBase<ISSMInventoryService>
    {
        private InventoryCheckDTO _inventoryCheck = new InventoryCheckDTO();
        private InventoryCheckItemDTO _selectedItem;
        private string _sku;
        private string _upc;

        /// <summary>
        /// Opened from the menu with no request: nothing can be counted until one is chosen in
        /// the check list.
        /// </summary>
        public AddPhysicalCountViewModel() : this(null)
        {
        }

        public AddPhysicalCountViewModel(inventoryCheckVO p_InventoryCheck)
        {
            DisplayName = LanguageResource.GetLanguage("AddPhysicalCount");
            _inventoryCheck.InventoryCheckItemList = new BindableCollection<InventoryCheckItemDTO>();
            if (p_InventoryCheck != null)
            {
                LoadInventoryCheck(p_InventoryCheck.inventoryCheckId);
            }
        }

        #region Properties

        public InventoryCheckDTO InventoryCheck
        {
            get { return _inventoryCheck; }
            private set
            {
                _inventoryCheck = value;
                NotifyOfPropertyChange(() => InventoryCheck);
                NotifyOfPropertyChange(() => ItemsList);
                NotifyOfPropertyChange(() => Status);
                NotifyOfPropertyChange(() => FirstCheck);
                NotifyOfPropertyChange(() => CanSave);
                NotifyOfPropertyChange(() => CanSubmit);
                NotifyOfPropertyChange(() => CanImportFile);
                NotifyOfPropertyChange(() => CanOverwriteWithFirstCount);
                NotifyOfPropertyChange(() => CanOverwriteWithSecondCount);
            }
        }

        public BindableCollection<InventoryCheckItemDTO> ItemsList
        {
            get { return InventoryCheck.InventoryCheckItemList; }
        }

        public InventoryCheckItemDTO SelectedItem
        {
            get { return _selectedItem; }
            set
            {
                _selectedItem = value;
                NotifyOfPropertyChange(() => SelectedItem);
            }
        }

        /// <summary>
        /// 0 while the request is being counted, 1 once counted, 2 once reviewed.
        /// </summary>
        public int Status
        {
            get { return InventoryCheck.StatusCode; }
        }

        /// <summary>
        /// True while the first count is entered, false for the second count.
        /// </summary>
        public bool FirstCheck
        {
            get { return InventoryCheck.FirstCheck; }
        }

        /// <summary>
        /// Code typed or scanned into the SKU box; CountItem adds one to its line.
        /// </summary>
        public string SKU
        {
            get { return _sku; }
            set
            {
                _sku = value;
                NotifyOfPropertyChange(() => SKU);
            }
        }

        public string UPC
        {
            get { return _upc; }
            set
            {
                _upc = value;
                NotifyOfPropertyChange(() => UPC);
            }
        }

        private bool IsOpen
        {
            get { return InventoryCheck.InventoryCheckId != null && Status == 0; }
        }

        public bool CanSave { get { return IsOpen; } }
        public bool CanSubmit { get { return IsOpen; } }
        public bool CanImportFile { get { return IsOpen; } }
        public bool CanOverwriteWithFirstCount { get { return InventoryCheck.InventoryCheckId != null && Status == 1; } }
        public bool CanOverwriteWithSecondCount { get { return InventoryCheck.InventoryCheckId != null && Status == 1; } }

        #endregion

        #region Counting

        /// <summary>
        /// On Enter in the SKU or UPC box, adds one to the current pass of the line whose SKU (or
        /// UPC) was entered; a code with no line yet gets a new line.
        /// </summary>
        public void CountItem(KeyEventArgs p_Key)
        {
            if (p_Key == null || p_Key.Key != Key.Return || !IsOpen)
            {
                return;
            }
            string sku = string.IsNullOrWhiteSpace(SKU) ? null : SKU.Trim();
            string upc = string.IsNullOrWhiteSpace(UPC) ? null : UPC.Trim();
            if (sku == null && upc == null)
            {
                return;
            }
            InventoryCheckItemDTO item = ItemsList.FirstOrDefault(x => (sku != null && sku.Equals(x.SKU, StringComparison.OrdinalIgnoreCase))
                || (sku == null && upc.Equals(x.UPC, StringComparison.OrdinalIgnoreCase)));
            if (item == null)
            {
                item = NewItem(sku, upc);
                ItemsList.Add(item);
            }
            AddCount(item, 1);
            SelectedItem = item;
            SKU = null;
            UPC = null;
        }

        /// <summary>
        /// Reads a scanner file of "SKU,quantity" lines and adds each quantity to the current
        /// pass. Lines that do not parse are listed to the user and counted nowhere.
        /// </summary>
        public void ImportFile()
        {
            if (!IsOpen)
            {
                return;
            }
            OpenFileDialog dlg = new OpenFileDialog();
            dlg.DefaultExt = InventoryScannedDataParser.DefaultImportExt;
            dlg.Filter = InventoryScannedDataParser.ImportFilter;
            bool? result = DialogHelper.ShowOpenFileDialog(dlg);
            if (result != true)
            {
                return;
            }
            string[] lines = InventoryScannedDataParser.LoadTextScannedData(dlg.FileName);
            List<string> errors = ApplyScannedData(lines);
            if (errors.Count > 0)
            {
                DialogHelper.ShowErrorMessage(string.Join(Environment.NewLine, errors));
            }
        }

        /// <summary>
        /// Adds the quantities of the scanned lines to the current pass and returns the
        /// description of every line that did not parse.
        /// </summary>
        public List<string> ApplyScannedData(string[] p_Lines)
        {
            List<string> errors = new List<string>();
            if (p_Lines == null)
            {
                return errors;
            }
            foreach (string line in p_Lines)
            {
                string sku;
                int? qty;
                DateTime? date;
                string error;
                if (!InventoryScannedDataParser.ParseScannedItemData(line, out sku, out qty, out date, out error))
                {
                    errors.Add(error);
                    continue;
                }
                InventoryCheckItemDTO item = ItemsList.FirstOrDefault(x => sku.Equals(x.SKU, StringComparison.OrdinalIgnoreCase));
                if (item == null)
                {
                    item = NewItem(sku, null);
                    ItemsList.Add(item);
                }
                AddCount(item, qty.Value);
            }
            return errors;
        }

        private InventoryCheckItemDTO NewItem(string p_Sku, string p_Upc)
        {
            InventoryCheckItemDTO item = new InventoryCheckItemDTO();
            item.SKU = p_Sku;
            item.UPC = p_Upc;
            if (InventoryCheck.InventoryCheckId != null)
            {
                item.InventoryCheckID = (int)InventoryCheck.InventoryCheckId.Value;
            }
            return item;
        }

        private void AddCount(InventoryCheckItemDTO p_Item, decimal p_Qty)
        {
            if (FirstCheck)
            {
                p_Item.QtyOfFirstCount += p_Qty;
            }
            else
            {
                p_Item.QtyOfSecondCount += p_Qty;
            }
        }

        #endregion

        #region Save, submit, overwrite

        /// <summary>
        /// Stores the counts entered so far; the request stays open.
        /// </summary>
        public void Save()
        {
            if (!IsOpen)
            {
                return;
            }
            RunOnServer(() => dataService.UpdateInventoryCheck(InventoryCheck.PutInventoryCheckVO()));
        }

        /// <summary>
        /// Sends the counts of the current pass; the server closes the pass and the request is
        /// read back with its new status and system quantities.
        /// </summary>
        public void Submit()
        {
            if (!IsOpen)
            {
                return;
            }
            inventoryCheckVO vo = InventoryCheck.PutInventoryCheckVO();
            RunOnServer(() => dataService.UploadInventoryCheck(vo) != null && dataService.doInventoryCheck(vo) == 0);
        }

        public void OverwriteWithFirstCount()
        {
            OverwriteSystemQuantity(1);
        }

        public void OverwriteWithSecondCount()
        {
            OverwriteSystemQuantity(2);
        }

        private void OverwriteSystemQuantity(int p_CheckOrder)
        {
            if (InventoryCheck.InventoryCheckId == null || Status != 1)
            {
                return;
            }
            long id = InventoryCheck.InventoryCheckId.Value;
            RunOnServer(() =>
            {
                dataService.OverwriteSysQuantity(id, p_CheckOrder, securityService.CurrentUser.StaffCode);
                return true;
            });
        }

        /// <summary>
        /// Runs a server call, tells the user whether it went through and reloads the request.
        /// </summary>
        private void RunOnServer(Func<bool> p_Call)
        {
            long? id = InventoryCheck.InventoryCheckId;
            try
            {
                if (p_Call())
                {
                    CurrentTaskStatus = LanguageResource.Success;
                    DialogHelper.ShowInformationMessage(LanguageResource.Success);
                }
                else
                {
                    CurrentTaskStatus = LanguageResource.Failed;
                    DialogHelper.ShowErrorMessage(LanguageResource.Failed);
                }
            }
            catch (Exception ex)
            {
                CurrentTaskStatus = LanguageResource.ErrorFromServer;
                ExceptionPolicy.HandleException(ex, "Server Policy");
                DialogHelper.ShowErrorMessage(ex.InnerException == null ? ex.Message : ex.InnerException.Message);
            }
            if (id != null)
            {
                LoadInventoryCheck(id.Value);
            }
        }

        private void LoadInventoryCheck(long p_Id)
        {
            try
            {
                CurrentTaskStatus = LanguageResource.LoadingInventoryCheckItems;
                inventoryCheckVO vo = dataService.getInventoryCheck(p_Id);
                if (vo == null)
                {
                    CurrentTaskStatus = LanguageResource.Failed;
                    return;
                }
                InventoryCheckDTO dto = new InventoryCheckDTO();
                dto.GetInventoryCheckVO(vo);
                if (dto.InventoryCheckItemList == null)
                {
                    dto.InventoryCheckItemList = new BindableCollection<InventoryCheckItemDTO>();
                }
                InventoryCheck = dto;
                CurrentTaskStatus = LanguageResource.Completed;
            }
            catch (Exception ex)
            {
                CurrentTaskStatus = LanguageResource.ErrorFromServer;
                ExceptionPolicy.HandleException(ex, "Server Policy");
            }
        }

        #endregion
    }
}
