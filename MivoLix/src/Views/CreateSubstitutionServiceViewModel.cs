/*
 * A view model for a tab that creates or edits a substitution request. The request is a grid of
 * rows, and each row pairs an item SKU with a substitution SKU, validity dates and a sort order.
 * Rows are typed by hand, extended with Enter, or replaced from the first worksheet of a
 * spreadsheet file, and every SKU change triggers a catalog lookup that fills in the item name.
 * Loading, saving or publishing, and unpublishing run as jobs on the dispatcher field, with IsBusy
 * made visible while they work. requestVO holds the request fetched from the service: its status
 * drives the Publish, Save and Unpublish buttons and editability, and its identity is copied into
 * the request sent on save.
 */
using Caliburn.Micro;
using DevExpress.Xpf.Grid;
using BriviRen.Framework;
using BriviRen.Security;
using BriviRen.Services.CatalogServices;
using BriviRen.Transformer.Catalog;
using BriviRen.UserCtrls.DialogHelper;
using BriviRen.WSProxy;
using BriviRen.WSProxy.WcfCatalogService;
using MivoLix.Views.Common;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;
using Microsoft.Win32;
using SpreadsheetGear;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Input;

namespace MivoLix.Views
{
    public class CreateSubstitutionServiceViewModel : BriviRen.ServicesInterface.MDITab.MDITabViewBase<ICatalogService>
    {
        /// <summary>
        /// Queue for the load, save and unpublish jobs. Import does not use it and queues its row
        /// processing on a dispatcher of its own.
        /// </summary>
        CALDAVIODispatcher dispatcher;
        BindableCollection<ItemSubstitutionDTO> _itemsList;
        /// <summary>
        /// Starts true in the constructor and becomes false only when InitRequest loads a request
        /// that is not in drafting status. Nothing in this class sets it back to true.
        /// </summary>
        bool _isEdit;
        ItemSubstitutionDTO _selectedItem;

        public bool IsEdit
        {
            get { return _isEdit; }
            set
            {
                _isEdit = value;
                NotifyOfPropertyChange(() => IsEdit);
            }
        }
        /// <summary>
        /// Filled once by Authorize from the list-view permission.
        /// </summary>
        public bool CanViewList
        {
            get;
            set;
        }

        /// <summary>
        /// Shown for a new request (requestVO null) or a drafting one, the same rule SaveVis uses.
        /// UnpublishVis shows only for Publish status, so a request in any other status shows none
        /// of the three buttons.
        /// </summary>
        public Visibility PublishVis
        {
            get
            {
                if (requestVO == null || requestVO.requestStatus == (int)RequestStatus.Drafting)
                {
                    return Visibility.Visible;
                }
                else return Visibility.Collapsed;

            }
        }

        public Visibility UnpublishVis
        {
            get
            {
                if ( requestVO!=null && requestVO.requestStatus == (int)RequestStatus.Publish)
                {
                    return Visibility.Visible;
                }
                return Visibility.Collapsed;

            }
        }

        public Visibility SaveVis
        {
            get
            {
                if(requestVO==null|| requestVO.requestStatus == (int)RequestStatus.Drafting)
                {
                    return Visibility.Visible;
                }
                return Visibility.Collapsed;

            }
        }

        public ItemSubstitutionDTO SelectedItem
        {
            get { return _selectedItem; }
            set
            {
                _selectedItem = value;
                NotifyOfPropertyChange(() => SelectedItem);
            }
        }

        public BindableCollection<ItemSubstitutionDTO> ItemsList
        {
            get { return _itemsList; }
            set
            {
                _itemsList = value;
                NotifyOfPropertyChange(() => ItemsList);
            }
        }

        /// <summary>
        /// Authorize runs first, so the permission flags are set before the view binds. The grid
        /// starts with one blank row whose handler is already attached, so typing a SKU into it
        /// triggers a lookup. Save, Close and ImportExcel all treat that lone blank row as "no
        /// data".
        /// </summary>
        public CreateSubstitutionServiceViewModel()
        {
            DisplayName = LanguageResource.GetLanguage("CreateSubstitutionForService");
            IconLogo = "../../../images/NavigatorIcon/NewIcon/service_add.png";
            Authorize();
            dispatcher = new CALDAVIODispatcher(true);
            ItemsList = new BindableCollection<ItemSubstitutionDTO>();
            IsEdit = true;
            ItemSubstitutionDTO item = new ItemSubstitutionDTO();
            item.PropertyChanged += ItemPropertyChanged;
            ItemsList.Add(item);
        }


        /// <summary>
        /// Null for a new request. InitRequest's job sets it. Unpublish changes it in place and
        /// sends it back to the service.
        /// </summary>
        substitutionRequestVO requestVO;

        /// <summary>
        /// True from the moment a workbook is opened until ImportFinished runs. While it is set,
        /// Save, Unpublish and ImportExcel return at once.
        /// </summary>
        bool isImport = false;
        /// <summary>
        /// The title switches to the edit text even when request is null, but then nothing is
        /// loaded. Only substitutionRequestId is taken from the argument; the full request, with
        /// its rows, is fetched again inside the job.
        /// </summary>
        public void InitRequest(substitutionRequestVO request)
        {
            DisplayName = LanguageResource.GetLanguage("EditSubstitution");
            NotifyOfPropertyChange(() => this.DisplayName);
            if (request != null)
            {
                this.dispatcher.AddJob(new JobWithoutParam(() =>
                {
                    this.IsBusy = Visibility.Visible;
                    try
                    {

                        requestVO = this.dataService.GetSubstitutionRequest(request.substitutionRequestId);
                        // The grid is cleared only when the server returns rows. A request without
                        // rows keeps the initial blank row.
                        if (requestVO.itemSubstitutionVOs != null && requestVO.itemSubstitutionVOs.Length > 0)
                        {
                            ItemsList.Clear();

                            foreach (var itemsub in requestVO.itemSubstitutionVOs)
                            {
                                ItemSubstitutionDTO c = new ItemSubstitutionDTO();
                                // The handler is attached before GetDataFromVO fills the row, so
                                // any SKU it sets runs the same catalog lookup as hand typing.
                                c.PropertyChanged += ItemPropertyChanged;
                                c.GetDataFromVO(itemsub);
                                ItemsList.Add(c);
                            }

                        }
                        if (requestVO.requestStatus != (int)RequestStatus.Drafting)
                        {
                            IsEdit = false;
                        }
                        this.IsBusy = Visibility.Collapsed;

                        // The three visibility properties are computed from requestVO, so the view
                        // only sees the loaded status after they are re-notified here.
                        NotifyOfPropertyChange(() => PublishVis);
                        NotifyOfPropertyChange(() => SaveVis);
                        NotifyOfPropertyChange(() => UnpublishVis);
                    }
                    catch (Exception ex)
                    {
                        // On failure IsBusy is reset, but the visibility properties are not
                        // re-notified on this path.
                        ExceptionPolicy.HandleException(ex, "Server Policy");
                        this.IsBusy = Visibility.Collapsed;
                    }
                }));
            }
        }


        /// <summary>
        /// Reads the three permissions once, at construction. The properties are plain
        /// auto-properties, so they must be notified explicitly for bindings to pick up the values.
        /// </summary>
        void Authorize()
        {
            CanViewList = securityService.Authorize(ListOperationName_New.V_Substitution_List);
            CanPublish = securityService.Authorize(ListOperationName_New.P_Substitution);
            CanUnpublish = securityService.Authorize(ListOperationName_New.UP_Substitution);

            NotifyOfPropertyChange(() => CanViewList);
            NotifyOfPropertyChange(() => CanPublish);
            NotifyOfPropertyChange(() => CanUnpublish);
        }

        public bool CanPublish { get; set; }
        /// <summary>
        /// Publishing goes through the same path as saving; the flag only changes the header and
        /// detail statuses.
        /// </summary>
        public void Publish()
        {
            Save(true);
        }
        /// <summary>
        /// The isImport and IsBusy checks run on the calling thread before the job is queued. A
        /// save is refused while an import or another job has the tab busy.
        /// </summary>
        public void Save(bool isPublish)
        {
            if (isImport||this.IsBusy == Visibility.Visible)
            {
                return;
            }

            logWriter.Write("Begin add substitution request", "General", 2);
            this.dispatcher.AddJob(new JobWithoutParam(() =>
            {
                this.IsBusy = Visibility.Visible;
                try
                {
                    // A null list, or a single blank row, means nothing to save. The job returns
                    // with no message, and the tab stays open.
                    if (ItemsList == null ||
                        ItemsList.Count == 1 && this.isBlankItem(ItemsList[0]))
                    {
                        this.IsBusy = Visibility.Collapsed;
                        return;
                    }

                    substitutionRequestVO request = new substitutionRequestVO();
                    List<itemSubstitutionVO> items = new List<itemSubstitutionVO>();



                    // The setter raises PropertyChanged even for the same reference, so bound
                    // controls re-read the list.
                    ItemsList = ItemsList; // Refresh item validation error
                    // Get UI data
                    for (int i = 0; i < ItemsList.Count; i++)
                    {
                        // Rows built by the constructor, by Enter or by InitRequest have no
                        // validator until this point. Assigning the element to itself raises a
                        // replace notification, so the grid asks that row for its errors again.
                        // The first row with an error then aborts the whole save, discarding rows
                        // already converted, and leaves the tab open.
                        if (ItemsList[i].OnGetError == null)
                        {
                            ItemsList[i].OnGetError += OnValidate;
                            ItemsList[i] = ItemsList[i];
                        }
                        if (!string.IsNullOrEmpty(ItemsList[i].FistError))
                        {
                            this.IsBusy = Visibility.Collapsed;
                            return;
                        }
                        // Blank rows between filled ones are skipped instead of rejected.
                        if (!isBlankItem(ItemsList[i]))
                        {
                            itemSubstitutionVO item = ItemsList[i].PutitemSubstitutionVO();
                            if (isPublish)
                            {
                                // Publishing sets detail status 1. Drafts keep the status
                                // PutitemSubstitutionVO produced.
                                item.status = 1;
                            }
                            items.Add(item);
                        }
                    }


                    // When every row is blank, for example several empty rows, no request is sent.
                    // The success message below still appears and the tab closes.
                    if (items.Count > 0)
                    {
                        // Editing carries over the id, number, creation date and creator of the
                        // loaded request. The paired Specified flags mark the value-type fields as
                        // present in the serialized request.
                        if (requestVO != null)
                        {
                            request.substitutionRequestId = this.requestVO.substitutionRequestId;
                            request.substitutionRequestIdSpecified = true;
                            request.requestNumber = this.requestVO.requestNumber;
                            request.createdDate = this.requestVO.createdDate;
                            request.createdDateSpecified = true;
                            request.createdBy = this.requestVO.createdBy;


                        }
                        else
                        {
                            // A new request takes its creation time from the local clock and its
                            // creator from the current user's staff code.
                            request.createdDate = DateTime.Now;
                            request.createdDateSpecified = true;
                            request.createdBy = CALDAVIOUnityContainer.Current.GetInstance<CALDAVIOSecurityService>().CurrentUser.StaffCode;
                        }
                        request.itemSubstitutionVOs = items.ToArray();
                        

                        if (isPublish)
                        {
                            request.requestStatus = (int)RequestStatus.Publish;
                        }
                        else
                        {
                            request.requestStatus = (int)RequestStatus.Drafting;
                        }
                        this.dataService.SaveSubstitutionRequest(request);
                    }
                    this.IsBusy = Visibility.Collapsed;
                    // The message and TryClose run only after the service call returned. The catch
                    // below keeps the tab open, so the user can retry.
                    DialogHelper.ShowInformationMessage(LanguageResource.GetLanguage("MsgDataSavedSuccess"));
                    this.TryClose();
                }
                catch (Exception ex)
                {
                    this.IsBusy = Visibility.Collapsed;
                    ExceptionPolicy.HandleException(ex, "Server Policy");
                    DialogHelper.ShowErrorMessage(LanguageResource.GetLanguage("MSG_DAT_003"));
                }
            }));
        }

        public bool CanUnpublish
        {
            get;
            set;
        }
        /// <summary>
        /// Works only on a loaded request. The header status and every detail status are changed on
        /// requestVO itself, and that object is sent, so unsaved edits in the grid are not
        /// included.
        /// </summary>
        public void Unpublish()
        {
            if (isImport||this.IsBusy == Visibility.Visible)
            {
                return;
            }

            logWriter.Write("Begin unpublish request", "General", 2);
            dispatcher.AddJob(new JobWithoutParam(() =>
            {
                this.IsBusy = Visibility.Visible;
                try
                {
                    // A new, never-saved request has nothing to unpublish; the job just clears
                    // IsBusy.
                    if (requestVO == null)
                    {
                        this.IsBusy = Visibility.Collapsed;
                        return;
                    }
                    

                    requestVO.requestStatus = (int)RequestStatus.Unpublish;

                    if (requestVO.itemSubstitutionVOs != null && requestVO.itemSubstitutionVOs.Length > 0)
                    {
                        foreach (var item in requestVO.itemSubstitutionVOs)
                        {
                            item.status = (int)RequestStatus.UnpublishStatusInDetail;

                        }
                    }

                    this.dataService.SaveSubstitutionRequest(requestVO);
                    this.IsBusy = Visibility.Collapsed;
                    DialogHelper.ShowInformationMessage(LanguageResource.GetLanguage("MsgDataSavedSuccess"));
                    this.TryClose();
                }
                catch (Exception ex)
                {
                    this.IsBusy = Visibility.Collapsed;
                    ExceptionPolicy.HandleException(ex, "Server Policy");
                    DialogHelper.ShowErrorMessage(LanguageResource.GetLanguage("MSG_DAT_003"));
                }
            }));
        }

        public void Close()
        {
            // The close confirmation only appears when some row holds data. With no rows, or a
            // single blank row, the tab closes without asking.
            if (ItemsList != null
                && (ItemsList.Count > 1
                || ItemsList.Count == 1 && !this.isBlankItem(ItemsList[0]))
                )
            {
                // Any answer other than Yes keeps the tab open with its rows.
                if (DialogHelper.ShowConfirmMessage(LanguageResource.GetLanguage("MSG_DAT_007")) == MessageBoxResult.Yes)
                {
                    this.TryClose();
                }
            }
            else
            {
                this.TryClose();
            }
        }

        /// <summary>
        /// No replacement row is added, so removing the last row leaves the grid empty.
        /// </summary>
        public void DeleteItem()
        {
            if (SelectedItem != null && ItemsList != null && ItemsList.Count > 0)
            {
                ItemsList.Remove(SelectedItem);
            }
        }

        /// <summary>
        /// Enter adds a row only when the selected row is the last one and has a SKU. For example,
        /// with three rows and index 2 selected, 2 equals Count - 1, so a row is appended at index
        /// 3 and selected. Enter on earlier rows does nothing.
        /// </summary>
        public void GridKeyUp(object sender, KeyEventArgs key)
        {


            if (key.Key == Key.Enter)
            {
                if (SelectedItem == null)
                {
                    return;
                }
                if (string.IsNullOrEmpty(SelectedItem.Sku))
                {
                    return;
                }


                var currentRowIndex = ItemsList.IndexOf(SelectedItem);
                if (currentRowIndex == ItemsList.Count - 1)
                {
                    // The validator is attached lazily, as in Save. Reassigning SelectedItem
                    // notifies the view, so the row's errors are evaluated before the check below.
                    if (SelectedItem.OnGetError == null)
                    {
                        SelectedItem.OnGetError += OnValidate;
                        SelectedItem = SelectedItem;
                    }
                    if (SelectedItem.FistError != null)
                    {
                        return;
                    }
                    ItemSubstitutionDTO item = new ItemSubstitutionDTO();
                    item.PropertyChanged += ItemPropertyChanged;
                    ItemsList.Add(item);
                    SelectedItem = ItemsList[currentRowIndex + 1];

                    // Returning focus to the first column lets typing continue in the SKU cell of
                    // the new row. Any other sender is left alone.
                    var grid = sender as GridControl;
                    if (grid != null)
                    {
                        grid.CurrentColumn = grid.Columns[0];
                    }

                }
            }
        }

        /// <summary>
        /// Reacts only to the two SKU properties. A lookup runs when no item is cached yet, or when
        /// the cached item's sku differs from the typed text by exact, case-sensitive comparison.
        /// Matching text skips the service call.
        /// </summary>
        public void ItemPropertyChanged(object sender, PropertyChangedEventArgs Arg)
        {
            ItemSubstitutionDTO objItem = sender as ItemSubstitutionDTO;
            if (objItem != null)
            {

                if (Arg.PropertyName.Equals("Sku"))
                {

                    if (objItem.ItemVO == null || (objItem.ItemVO != null && !objItem.ItemVO.sku.Equals(objItem.Sku)))
                    {
                        // If the lookup finds nothing, ItemVO becomes null, but ItemName keeps its
                        // previous text. The null item is what OnValidate reports as not found.
                        objItem.ItemVO = SearchItemBySKU(objItem.Sku);
                        if (objItem.ItemVO != null)
                        {
                            objItem.ItemName = objItem.ItemVO.itemNameEn;
                        }
                    }
                }


                if (Arg.PropertyName.Equals("SubstitutionSku"))
                {

                    if (objItem.SubstitutionItemVO == null || (objItem.SubstitutionItemVO != null && !objItem.SubstitutionItemVO.sku.Equals(objItem.SubstitutionSku)))
                    {
                        objItem.SubstitutionItemVO = SearchItemBySKU(objItem.SubstitutionSku);
                        if (objItem.SubstitutionItemVO != null)
                        {
                            objItem.SubstitutionItemName = objItem.SubstitutionItemVO.itemNameEn;
                        }
                    }
                }

            }
        }

        /// <summary>
        /// Calls the catalog service synchronously on the thread that raised the property change:
        /// the UI thread when typing, the import job during LoadDataFromImport. The SKU is
        /// upper-cased and trimmed and must match exactly among standard items, and only the first
        /// result is used. An empty SKU returns null without calling the service.
        /// </summary>
        itemDetailVO SearchItemBySKU(string sku)
        {
            if (string.IsNullOrEmpty(sku))
            {
                return null;
            }

            string SearchSku = sku.ToUpper().Trim();


            try
            {
                var _serviceProxy = CALDAVIOUnityContainer.Current.GetInstance<ICatalogService>();
                itemSCO sco = new itemSCO();
                searchTextVO skuText = new searchTextVO();
                skuText.eq = SearchSku;
                sco.sku = skuText;
                sco.itemType = (int)ItemTypes.Standard;
                sco.itemTypeSpecified = true;
                var lst = _serviceProxy.searchItem(sco);
                if (lst != null && lst.Length > 0)
                {
                    return lst[0];
                }

            }
            catch (Exception ex)
            {
                CurrentTaskStatus = LanguageResource.Error;
                // The status text shows an error. The exception is rethrown only when the policy
                // asks for it; otherwise null is returned, as if nothing were found.
                if (ExceptionPolicy.HandleException(ex, "Server Policy"))
                {
                    throw;
                }
            }
            return null;
        }

        /// <summary>
        /// A row counts as blank only when all seven fields are empty or null, so a row holding
        /// just a date or a sort order counts as data.
        /// </summary>
        bool isBlankItem(ItemSubstitutionDTO item)
        {
            if (string.IsNullOrEmpty(item.Sku) && string.IsNullOrEmpty(item.ItemName)
                && string.IsNullOrEmpty(item.SubstitutionSku) && string.IsNullOrEmpty(item.SubstitutionItemName)
                && item.ValidFrom == null && item.ValidTo == null && item.SortOrder == null)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Validator attached to rows through OnGetError. It returns the localized message for one
        /// property, or null when the property passes or is not one of the five handled here.
        /// </summary>
        private string OnValidate(ItemSubstitutionDTO sender, string propertyName)
        {
            if (sender == null || string.IsNullOrEmpty(propertyName))
            {
                return null;
            }

            string err = null;
            switch (propertyName)
            {
                // The checks run in order (required, found in the catalog, different from the
                // substitution), and only the first failure is reported. The equality test is
                // case-sensitive, so "ab1" and "AB1" pass it.
                case "Sku":
                    if (string.IsNullOrEmpty(sender.Sku))
                    {
                        err = string.Format(LanguageResource.GetLanguage("MSG_INP_001"), "Material Code");
                        break;
                    }
                    if (sender.ItemVO == null)
                    {
                        err = string.Format(LanguageResource.GetLanguage("MSG_LOG_011"));
                        break;
                    }
                    if (sender.Sku.Equals(sender.SubstitutionSku))
                    {
                        err = string.Format(LanguageResource.GetLanguage("MSG_LOG_026"));
                        break;
                    }
                    break;
                case "SubstitutionSku":
                    if (string.IsNullOrEmpty(sender.SubstitutionSku))
                    {
                        err = string.Format(LanguageResource.GetLanguage("MSG_INP_001"), "Material Code");
                        break;

                    }
                    if (sender.SubstitutionItemVO == null)
                    {
                        err = string.Format(LanguageResource.GetLanguage("MSG_LOG_011"));
                        break;
                    }
                    if (sender.SubstitutionSku.Equals(sender.Sku))
                    {
                        err = string.Format(LanguageResource.GetLanguage("MSG_LOG_026"));
                        break;
                    }
                    break;
                case "ValidFrom":
                    if (!sender.ValidFrom.HasValue)
                    {
                        err = string.Format(LanguageResource.GetLanguage("MSG_INP_001"), LanguageResource.GetLanguage("CreateSubstitutionService/ValidFrom"));
                        break;
                    }
                    // From after To is an error, while equal dates pass. For example, From 10/05
                    // and To 09/05 flag both date cells with the same message, since the ValidTo
                    // case repeats the comparison.
                    if(sender.ValidTo.HasValue && sender.ValidFrom.Value > sender.ValidTo.Value)
                    {
                        err = string.Format(LanguageResource.GetLanguage("MSG_LOG_027"));
                        break;
                    }
                    break;
                case "ValidTo":
                    if (!sender.ValidTo.HasValue)
                    {
                        err = string.Format(LanguageResource.GetLanguage("MSG_INP_001"), LanguageResource.GetLanguage("CreateSubstitutionService/ValidTo"));
                        break;
                    }
                    if (sender.ValidFrom.HasValue && sender.ValidFrom.Value > sender.ValidTo.Value)
                    {
                        err = string.Format(LanguageResource.GetLanguage("MSG_LOG_027"));
                        break;
                    }
                    break;
                case "SortOrder":
                    if (!sender.SortOrder.HasValue)
                    {
                        err = string.Format(LanguageResource.GetLanguage("MSG_INP_001"), LanguageResource.GetLanguage("CreateSubstitutionService/Priority"));
                        break;
                    }
                    break;
            }


            return err;
        }


        /// <summary>
        /// When the grid holds data, the user must confirm that it will be replaced, and No
        /// cancels. Cancelling the file dialog or a missing file returns before IsBusy or isImport
        /// are set. App._fpreset is called after the dialog closes, whatever the result.
        /// </summary>
        public void ImportExcel()
        {
            if(isImport||this.IsBusy == Visibility.Visible)
            {
                return;
            }

            if (ItemsList != null
                && (ItemsList.Count > 1
                || ItemsList.Count == 1 && !this.isBlankItem(ItemsList[0]))
                )
            {
                if (DialogHelper.ShowConfirmMessage(LanguageResource.GetLanguage("MSG_IMP_014"), MessageBoxButton.YesNo) == MessageBoxResult.No)
                {
                    return;
                }
            }

            try
            {
                OpenFileDialog openDlg = new OpenFileDialog();
                openDlg.DefaultExt = ".xlsx;.xls";
                openDlg.Filter = "Excel files (*.xls; *.xlsx)|*.xls;*xlsx";
                var result = DialogHelper.ShowOpenFileDialog(openDlg);
                App._fpreset();
                if (result != null && (bool)result)
                {
                    var dt = new System.Data.DataTable();
                    if (!File.Exists(openDlg.FileName))
                    {
                        DialogHelper.ShowErrorMessage(LanguageResource.GetLanguage("FileNotFound"));
                        return;
                    }
                    this.IsBusy = Visibility.Visible;
                    this.isImport = true;
                    // Opening the workbook and reading cells happen on the calling thread. Only
                    // the row processing is queued.
                    var workbook = Factory.GetWorkbook(openDlg.FileName);

                    var rowUsed = workbook.Worksheets[0].UsedRange.RowCount;
                    var colUsed = workbook.Worksheets[0].UsedRange.ColumnCount;
                    // The range is anchored at the first cell and sized by the used-range counts.
                    // For example, 120 used rows and 7 used columns give the zero-based range
                    // 0..119 by 0..6.
                    var range = workbook.Worksheets[0].Range[0, 0, rowUsed - 1, colUsed - 1];
                    // Cells are taken as formatted text, so a date cell parses in
                    // LoadDataFromImport only if it displays as dd/MM/yyyy.
                    dt = range.GetDataTable(SpreadsheetGear.Data.GetDataFlags.FormattedText);
                    // A new dispatcher is made for each import, separate from the one used by save
                    // and load. The busy flags stay set until DoImport calls ImportFinished.
                    new CALDAVIODispatcher(true).AddJob(new JobWithoutParam(() =>
                    {
                        DoImport(dt);
                    }));
                }
            }
            catch (Exception ex)
            {
                // Covers the dialog, the file opening and the table read. Errors inside the queued
                // job are handled by DoImport.
                ImportFinished();
                logWriter.Write(string.Format("Exception when import substitution form excel file, exception {0}", ex.ToString()), "General", 1);
                if (ExceptionPolicy.HandleException(ex, "UI Policy"))
                {
                    throw;
                }
            }

        }

        void ImportFinished()
        {
            this.IsBusy = Visibility.Collapsed;
            this.isImport = false;
        }

        /// <summary>
        /// Runs on the import job. Empty data and a wrong format both leave the grid untouched and
        /// show their messages directly. Unexpected exceptions show their message through
        /// UIDispatcher and are logged. Every path ends in ImportFinished.
        /// </summary>
        void DoImport(System.Data.DataTable dataTable)
        {
            try
            {
                System.Data.DataTable dt = FormatDataTable(dataTable); // Remove empty row;

                // Check: 
                // 1) not hav any data
                if (dt.Rows.Count == 0)
                {
                    ImportFinished();
                    DialogHelper.ShowErrorMessage(LanguageResource.GetLanguage("MSG_IMP_001"));
                    return;
                }
                // 2) check format of file
                if (!CheckFormat(dt))
                {
                    ImportFinished();
                    DialogHelper.ShowErrorMessage(LanguageResource.GetLanguage("MSG_IMP_004"));

                    return;
                }
              
                LoadDataFromImport(dt);
                ImportFinished();
            }
            catch (Exception ex)
            {
                ImportFinished();
                string error = LanguageResource.GetLanguage("ExcelException");
                this.UIDispatcher.BeginInvoke((Action)(() =>
                {
                    DialogHelper.ShowErrorMessage(error);
                }));
                logWriter.Write(string.Format("Exception when import Substitution form excel file, exception {0}", ex.ToString()), "General", 1);
            }
        }

        /// <summary>
        /// Only the column count is checked: fewer than two columns fails, and anything else
        /// passes.
        /// </summary>
        bool CheckFormat(System.Data.DataTable dt)
        {
            if (dt.Columns.Count < 2)
            {
                return false; 
            }

            return true;
        }


        /// <summary>
        /// Replaces every row, including the initial blank one. Columns 0 and 2 give the SKUs, 4
        /// and 5 the dates and 6 the sort order. Columns 1 and 3 are not read, because names come
        /// from the catalog lookup. Unparseable dates or numbers stay null, which OnValidate then
        /// reports.
        /// </summary>
        void LoadDataFromImport(System.Data.DataTable dt)
        {
            ItemsList.Clear();

            for (int i = 0; i < dt.Rows.Count; i++)
            {
                ItemSubstitutionDTO dto = new ItemSubstitutionDTO();
                // Both handlers are attached before any value is set. Setting the SKUs below
                // therefore runs one catalog lookup per SKU, and errors show as soon as the row
                // appears.
                dto.OnGetError += this.OnValidate;
                dto.PropertyChanged += this.ItemPropertyChanged;
                

                dto.Sku = dt.Rows[i][0].ToString().Trim();
                dto.SubstitutionSku = dt.Rows[i][2].ToString().Trim();

                DateTime validFrom;
                if(DateTime.TryParseExact(dt.Rows[i][4].ToString().Trim(), "dd/MM/yyyy", CultureInfo.InvariantCulture, DateTimeStyles.None ,out validFrom))
                {
                    dto.ValidFrom = validFrom;
                }

                DateTime validTo;
                if (DateTime.TryParseExact(dt.Rows[i][5].ToString().Trim(), "dd/MM/yyyy", CultureInfo.InvariantCulture, DateTimeStyles.None, out validTo))
                {
                    dto.ValidTo = validTo;
                }

                int sortOrder;
                if (int.TryParse(dt.Rows[i][6].ToString().Trim(), out sortOrder))
                {
                    dto.SortOrder = sortOrder;
                }
                // Inserting at the front reverses the sheet order. For example, sheet rows A, B, C
                // appear in the grid as C, B, A.
                ItemsList.Insert(0, dto);
            }
        }

        /// <summary>
        /// Changes and returns the same table. The loop runs backwards so that RemoveAt never
        /// shifts rows not yet visited. For example, with rows 0..4 where 1 and 3 are empty, i=4
        /// keeps, 3 removes, 2 keeps, 1 removes and 0 keeps.
        /// </summary>
        public System.Data.DataTable FormatDataTable(System.Data.DataTable dt)
        {
            try
            {
                for (int i = dt.Rows.Count - 1; i >= 0; i--)
                {
                    if (ExcelUtility.IsEmtyRow(dt.Rows[i]))
                    {
                        dt.Rows.RemoveAt(i);
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception is only logged, and the rows removed so far stay removed.
                logWriter.Write(string.Format("Exception when format data, exception{0}", ex), "General", 1);
            }
            return dt;
        }
    }
}
