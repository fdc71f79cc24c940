/*
 * Lists user roles in an MDI tab and lets the user search, add, copy, edit, delete and export them
 * to an Excel workbook. Searches and exports run as jobs on a CALDAVIODispatcher, and the results
 * land in RolesList, which every other action reads through SelectedRole. Copy and edit hand a
 * field copy of the selected role to the add or edit tab and then activate that tab. The view
 * model subscribes to the event aggregator on construction and reloads the list whenever an
 * AddUserRole_ViewModel is published; it unsubscribes when the tab closes. The export fills a
 * template: operations are grouped by module down column B, one role per column from D, with an X
 * where the role holds that operation.
 */
using Caliburn.Micro;
using DevExpress.Spreadsheet;
using BriviRen.Framework;
using BriviRen.Services.UserServices;
using BriviRen.ServicesInterface.MDITab;
using BriviRen.UserCtrls.DialogHelper;
using BriviRen.WSProxy.WcfUserService;
using MivoLix.CustomException;
using MivoLix.ViewModels;
using MivoLix.Views.Common;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;
using Microsoft.Win32;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;

namespace MivoLix.Views.MasterData.User
{
    public sealed class DisplayUserRole_ViewModel : MDITabViewBase<IUserService>, IHandle<AddUserRole_ViewModel>
    {
        #region <DATA>
        private bool _CanViewUser;
        private bool _addFlag;
        private bool _editFlag;
        private bool _deleteFlag;

        private bool _exportFlag;

        /// <summary>
        /// Search criteria shared by every search: the constructors seed it, SearchRoleByCode
        /// overwrites its text, and GetRolesList sends it to the service.
        /// </summary>
        public roleSCO _searchRole;
        private roleVO _selectedRole;
        private roleVO[] _rolesList;
        /// <summary>
        /// Runs the role search and the export as queued jobs; GetRolesList clears pending jobs on
        /// it before queuing a new one.
        /// </summary>
        private CALDAVIODispatcher Dispatcher;
        #endregion

        #region <PUBLIC PROPERTIES>
        public bool CanAdd { get; set; }
        public bool CanCopy { get; set; }

        public bool CanEdit { get; set; }
        public bool CanDelete { get; set; }

        public bool CanExport { get; set; }

        /// <summary>
        /// The setter stores the value only when CanAdd is true, but it always raises the change
        /// notification, so a bound control snaps back to the stored value when the write is
        /// refused.
        /// </summary>
        public bool AddFlag
        {
            get { return _addFlag; }
            set
            {
                if (CanAdd)
                {
                    _addFlag = value;
                }
                NotifyOfPropertyChange(() => this.AddFlag);
            }
        }
        /// <summary>
        /// Same pattern as AddFlag: writes are kept only when CanEdit is true, and the notification
        /// fires either way.
        /// </summary>
        public bool EditFlag
        {
            get { return _editFlag; }
            set
            {
                if (CanEdit)
                {
                    _editFlag = value;
                }
                NotifyOfPropertyChange(() => this.EditFlag);
            }
        }
        /// <summary>
        /// Writes are kept only when CanDelete is true; the notification fires either way.
        /// </summary>
        public bool DeleteFlag
        {
            get { return _deleteFlag; }
            set
            {
                if (CanDelete)
                {
                    _deleteFlag = value;
                }

                NotifyOfPropertyChange(() => this.DeleteFlag);
            }
        }

        public bool ExportFlag
        {
            get { return _exportFlag; }
            set
            {
                if (CanDelete)
                {
                    _exportFlag = value;
                }

                NotifyOfPropertyChange(() => this.ExportFlag);
            }
        }

        public ICommand CopyCmd { get; set; }
        public ICommand SearchCmd { get; set; }

        public string KeyWordString { get; set; }

        public roleVO SelectedRole
        {
            get { return _selectedRole; }
            set
            {
                _selectedRole = value;
                NotifyOfPropertyChange(() => this.SelectedRole);
            }
        }
        public roleVO[] RolesList
        {
            get { return _rolesList; }
            set
            {
                _rolesList = value;
                NotifyOfPropertyChange(() => this.RolesList);
            }
        }

        private int pageSelected;
        public int PageSelected
        {
            get { return pageSelected; }
            set
            {

                pageSelected = value;
                NotifyOfPropertyChange(() => this.PageSelected);
            }
        }
        #endregion

        #region <CTORS>
        /// <summary>
        /// Authorize runs first, so a user without view permission gets a SecurityException before
        /// any language lookup or search happens.
        /// </summary>
        public DisplayUserRole_ViewModel()
        {
            pageSelected = 1;
            Authorize();
            XmlDataProvider Language = (XmlDataProvider)System.Windows.Application.Current.Resources["Language"];
            DisplayName = LanguageDOM.GetLanguageInstance(Language).GetLanguageByTagName("DisplayUserRole_Title");

            // Empty search text with page 1 and up to 50 results loads the first page of all
            // roles.
            _searchRole = new roleSCO
            {
                advancedSearchText = "",
                currentPage = 1,

                maxResult = 50,
            };

            SearchCmd = new DelegateCommand(SearchRoleByCode);

            CopyCmd = new DelegateCommand(CopyRole);

            Dispatcher = new CALDAVIODispatcher(true);
            GetRolesList();
            // Subscribing lets Handle reload the list after a role is added; OnDeactivate removes
            // the subscription when the tab closes.
            IoC.Get<IEventAggregator>().Subscribe(this);
        }
        /// <summary>
        /// Fills the Can flags from the security service; when securityService is null, the check
        /// is skipped and every flag keeps its default false.
        /// </summary>
        private void Authorize()
        {
            if (securityService != null)
            {
                _CanViewUser = securityService.Authorize(ListOperationName_New.V_Role_L);
                CanAdd = securityService.Authorize(ListOperationName_New.A_Role);
                CanCopy = securityService.Authorize(ListOperationName_New.C_Role);
                CanDelete = securityService.Authorize(ListOperationName_New.D_Role);
                CanEdit = securityService.Authorize(ListOperationName_New.E_Role);
                CanExport = securityService.Authorize(ListOperationName_New.EXP_Role);
                AddFlag = CanAdd;
                if (!_CanViewUser)
                {
                    throw new SecurityException(ListOperationName_New.V_Role_L, securityService.CurrentUser.StaffCode, string.Empty);
                }

            }
        }
        /// <summary>
        /// Opens the tab with a search already applied. Unlike the parameterless constructor, this
        /// one calls no Authorize, so every Can flag keeps its default false.
        /// </summary>
        public DisplayUserRole_ViewModel(string KeyWord)
        {
            pageSelected = 1;
            XmlDataProvider Language = (XmlDataProvider)System.Windows.Application.Current.Resources["Language"];
            DisplayName = LanguageDOM.GetLanguageInstance(Language).GetLanguageByTagName("DisplayUserRole_Title");

            // A null keyword stays null, while any other keyword is trimmed, so " admin " is
            // searched as "admin".
            if (KeyWord != null)
                KeyWord = KeyWord.Trim();
            _searchRole = new roleSCO
            {
                advancedSearchText = KeyWord,
                currentPage = 1,

                maxResult = 50,
            };

            SearchCmd = new DelegateCommand(SearchRoleByCode);

            CopyCmd = new DelegateCommand(CopyRole);

            Dispatcher = new CALDAVIODispatcher(true);
            GetRolesList();
            IoC.Get<IEventAggregator>().Subscribe(this);
        }

        #endregion

        #region <METHODS>

        /// <summary>
        /// Queues one search job. If a job is running, pending jobs are cleared first, so repeated
        /// searches leave only the latest one queued. The job stores the result in RolesList and
        /// selects the first role, or shows a "data not found" warning when nothing comes back.
        /// </summary>
        public void GetRolesList()
        {
            logWriter.Write("Begin get RolesList", "General", 2);
            if (Dispatcher.IsRunning)
            {
                Dispatcher.ClearAllJobs();
            }

            Dispatcher.AddJob(new JobWithoutParam(() =>
            {
                try
                {
                    RolesList = dataService.searchRole(_searchRole);
                    if (RolesList != null && RolesList.Length > 0)
                        SelectedRole = RolesList[0];
                    else
                    {
                        string msg = LanguageResource.DataNotFound;
                        string title = LanguageResource.Warning;
                        DialogHelper.ShowWarningMessage(msg);
                    }
                }
                catch (Exception ex)
                {
                    logWriter.Write("End get RolesList", "General", 2);
                    // HandleException returns true when the "UI Policy" asks for a rethrow;
                    // otherwise the error is swallowed after the policy has handled it.
                    if (Microsoft.Practices.EnterpriseLibrary.ExceptionHandling.ExceptionPolicy.HandleException(ex, "UI Policy"))
                    {
                        throw;
                    }
                }
            }));
        }

        public void AddNewRole()
        {
            logWriter.Write("Begin add new Role", "General", 2);
            try
            {
                MainView.Open_AddUserRole();
            }
            catch (Exception ex)
            {
                logWriter.Write("End add new Role", "General", 2);
                if (Microsoft.Practices.EnterpriseLibrary.ExceptionHandling.ExceptionPolicy.HandleException(ex, "UI Policy"))
                {
                    throw;
                }
            }
        }
        /// <summary>
        /// Copies six fields from role_2 into role_1. Both must be non-null, so a null SelectedRole
        /// throws here, inside the caller's try block.
        /// </summary>
        private void Copy(roleVO role_1, roleVO role_2)
        {
            role_1.roleId = role_2.roleId;
            role_1.roleName = role_2.roleName;
            role_1.description = role_2.description;
            role_1.note = role_2.note;
            role_1.roleItemList = role_2.roleItemList;
            role_1.channel = role_2.channel;
        }
        /// <summary>
        /// The edit permission is checked again at click time, not only through the EditFlag
        /// binding.
        /// </summary>
        public void EditUserRole()
        {
            logWriter.Write("Begin edit selected Role", "General", 2);
            try
            {
                if (!securityService.Authorize(ListOperationName_New.E_Role))
                {
                    throw new SecurityException(ListOperationName_New.E_Role, securityService.CurrentUser.StaffCode, string.Empty);
                }
                

                // An already open edit tab is reused; otherwise a new one is created.
                EditUserRole_ViewModel editVM = MainView.GetMDIView<EditUserRole_ViewModel>() ?? new EditUserRole_ViewModel();

                // The edit tab gets a fresh roleVO filled by Copy, so the object shown in
                // RolesList is not the one being edited.
                editVM.SelectedRole = new roleVO();
                Copy(editVM.SelectedRole, SelectedRole);
                // Runs after the copy, once SelectedRole in the edit tab holds the role's data.
                editVM.SetSelectedChannel();
                MainView.ActivateItem(editVM);
            }
            catch (Exception ex)
            {
                logWriter.Write("End edit selected Role", "General", 2);
                if (Microsoft.Practices.EnterpriseLibrary.ExceptionHandling.ExceptionPolicy.HandleException(ex, "UI Policy"))
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// Trims the keyword and writes it back, so the next search starts from the trimmed text.
        /// It then reruns GetRolesList with the same page and page size.
        /// </summary>
        public void SearchRoleByCode()
        {
            logWriter.Write("Begin search Role", "General", 2);
            try
            {
                if (KeyWordString != null)
                    KeyWordString = KeyWordString.Trim();
                _searchRole.advancedSearchText = KeyWordString;
                GetRolesList();
            }
            catch (Exception ex)
            {
                logWriter.Write("End search Role", "General", 2);
                if (Microsoft.Practices.EnterpriseLibrary.ExceptionHandling.ExceptionPolicy.HandleException(ex, "UI Policy"))
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// Prefills the add tab with the selected role, reusing an open add tab when there is one.
        /// roleId is copied too, along with the name, description, note, items and channel.
        /// </summary>
        public void CopyRole()
        {
            logWriter.Write("Begin copy Role", "General", 2);
            try
            {
                AddUserRole_ViewModel addVM = MainView.GetMDIView<AddUserRole_ViewModel>() ?? new AddUserRole_ViewModel();
                Copy(addVM.NewRole, SelectedRole);
                // The feature list and save-validation run after the copy, so they see the copied
                // values before the tab is shown.
                addVM.GetFeatureList();
                addVM.ValidateCanSave();
                MainView.ActivateItem(addVM);
            }
            catch (Exception ex)
            {
                logWriter.Write("End copy Role", "General", 2);
                if (Microsoft.Practices.EnterpriseLibrary.ExceptionHandling.ExceptionPolicy.HandleException(ex, "UI Policy"))
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// Does nothing without a selected role. After a Yes answer it deletes by roleId and
        /// reloads the list so the grid matches the service.
        /// </summary>
        public void DeleteRole()
        {
            logWriter.Write("Begin delete Role", "General", 2);
            try
            {
                if (SelectedRole != null)
                {
                    string Message = LanguageResource.DeleteUserRoleMessage;
                    string Caption = LanguageResource.ConfirmMessage;
                    if (DialogHelper.ShowMessage(Message, Caption, MessageBoxButton.YesNo, MessageBoxImage.Question) == System.Windows.MessageBoxResult.Yes)
                    {
                        dataService.deleteRole(SelectedRole.roleId);
                        GetRolesList();
                    }
                }
            }
            catch (Exception ex)
            {
                logWriter.Write("End delete Role", "General", 2);
                if (Microsoft.Practices.EnterpriseLibrary.ExceptionHandling.ExceptionPolicy.HandleException(ex, "UI Policy"))
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// Enables or disables edit and delete from the grid selection. An empty list turns both
        /// off, and the flag setters still refuse to turn them on without permission.
        /// </summary>
        public void OnSelectedItems(IList list)
        {
            if (list.Count > 0)
            {
                EditFlag = true;
                DeleteFlag = true;
            }
            else
            {
                EditFlag = false;
                DeleteFlag = false;
            }
        }
        /// <summary>
        /// Fires for every published AddUserRole_ViewModel and simply reruns the current search.
        /// </summary>
        public void Handle(AddUserRole_ViewModel message)
        {
            GetRolesList();
        }

        protected override void OnDeactivate(bool close)
        {
            if (close)
            {
                //unsubcribe event here
                IoC.Get<IEventAggregator>().Unsubscribe(this);
            }

            base.OnDeactivate(close);
        }
        /// <summary>
        /// The permission check sits outside the try block, so its SecurityException reaches the
        /// caller instead of the export error dialog.
        /// </summary>
        public void ExportUserRole()
        {
            
            if (!CanExport)
            {
                throw new SecurityException(ListOperationName_New.EXP_Role, securityService.CurrentUser.StaffCode, string.Empty);
            }


            SaveFileDialog saveFileDlg;
            try
            {
                saveFileDlg = new SaveFileDialog();
                saveFileDlg.DefaultExt = ".xlsx";
                saveFileDlg.Filter = "Excel Workbook (*.xlsx)|*.xlsx";
                var result = DialogHelper.ShowSaveFileDialog(saveFileDlg);
                MivoLix.App._fpreset();
                // ShowSaveFileDialog can give a nullable result; both a cancel (false) and no
                // result (null) end the export here.
                if (!(result == true)) return;

                if (Dispatcher == null)
                {
                    Dispatcher = new CALDAVIODispatcher(true);
                }
                // The file is written on a queued job, using the path the user chose in the
                // dialog.
                Dispatcher.AddJob(new JobWithoutParam(() =>
                {
                    DoExportFile(saveFileDlg);
                }));

            }
            catch (Exception ex)
            {
                IsBusy = Visibility.Collapsed;

                ExceptionPolicy.HandleException(ex, "UI Policy");
                DialogHelper.ShowErrorMessage(LanguageResource.GetLanguage("MSG_EXP_001"));
            }
        }
        /// <summary>
        /// Exports the roles held in RolesList, which is the last search result and not every role.
        /// The finally block resets IsBusy on every path, including the early return for an empty
        /// list.
        /// </summary>
        private void DoExportFile(SaveFileDialog saveFileDlg)
        {
            try
            {
                IsBusy = Visibility.Visible;
                LogUtil.WriteLog("BEGIN ExportData ", LogCategory.General, TraceEventType.Information);
                // Operations are fetched for the terminal's configured channel; they become the
                // rows of the matrix.
                operationVO[] operationList = dataService.GetAllOperations(Config.GetInstance.Terminal.Channel);

                if ((RolesList == null) || (RolesList.Length == 0))
                {
                    DialogHelper.ShowErrorMessage(LanguageResource.DataNotFound);
                    return;
                }

                if (operationList == null)
                    operationList = new operationVO[0];

                Workbook wb = new Workbook();

                // Loads the template from the FormatFiles folder under the current working
                // directory, so the export depends on that directory at run time.
                wb.LoadDocument(Directory.GetCurrentDirectory() + "/FormatFiles/TemplateExportUserRole.xls");
                // Null entries are dropped from both lists before writing, since the sheet code
                // reads their fields without null checks.
                var roles = RolesList.Where<roleVO>(role => role != null).ToArray();
                var operations = operationList.Where<operationVO>(operation => operation != null).ToArray();
                AddDataToSheet(wb.Worksheets[0], roles, operations);

                wb.SaveDocument(saveFileDlg.FileName);

                DialogHelper.ShowInformationMessage(LanguageResource.GetLanguage("MSG_EXP_002"));

                return;
            }
            catch (Exception ex)
            {
                ExceptionPolicy.HandleException(ex, "UI Policy");
                DialogHelper.ShowErrorMessage(LanguageResource.GetLanguage("MSG_EXP_001"));
            }
            finally
            {
                IsBusy = Visibility.Collapsed;
            }
        }
        /// <summary>
        /// Writes the matrix in a fixed order. Operation rows come first, because role columns need
        /// their row map. Role columns come next, because the header and formatting need the last
        /// column index. The coordinates passed are zero-based row and column indexes.
        /// </summary>
        public void AddDataToSheet(Worksheet workSheet, roleVO[] roleList, operationVO[] operationList)
        {

            int columnIndex = 1;
            int rowIndex = 3;
            Dictionary<int, int> cachedOperation = AddOperation(workSheet, operationList, columnIndex, rowIndex);
            int lastRowIndex;
            // With no operations the dictionary is empty, and -1 tells FormatSheet to format only
            // the role-name row.
            if (cachedOperation.Count > 0)
                lastRowIndex = cachedOperation.Values.Max();
            else
                lastRowIndex = -1;

            // Add roles to file export
            columnIndex = 3;
            rowIndex = 2;
            int lastColumnIndex = AddRole(workSheet, cachedOperation, roleList, columnIndex, rowIndex);

            // Add header
            columnIndex = 3;
            rowIndex = 1;
            AddHeader(workSheet, rowIndex, columnIndex, lastColumnIndex, "User Role");

            // Add format for file export
            columnIndex = 1;
            rowIndex = 2;
            FormatSheet(workSheet, columnIndex, rowIndex, lastColumnIndex, lastRowIndex);

        }
        /// <summary>
        /// Groups operations by moduleName in key order. Each group's name goes into a merged cell
        /// in the given column, and each operation's description goes in the next column, one per
        /// row starting at rowIndex. It returns operationId mapped to that zero-based row. A
        /// duplicate operationId makes Dictionary.Add throw.
        /// </summary>
        private Dictionary<int, int> AddOperation(Worksheet worksheet, operationVO[] operationList, int columnIndex, int rowIndex)
        {

            int descriptionCellIndex = columnIndex + 1;
            int startRowIndex = rowIndex;
            int lastRowIndex = rowIndex;
            int valueToMergeStart;
            string rangeToMerge = worksheet.Columns[columnIndex].Heading;
            string rangeToMergeString;
            operationVO operation;
            Dictionary<int, int> cachedIndex = new Dictionary<int, int>();
            foreach (var group in (from x in operationList group x by x.moduleName into groupList orderby groupList.Key select groupList).ToList())
            {
                // Here lastRowIndex counts A1-style row numbers (zero-based row plus one).
                // Example: starting at 3, a group of two covers rows 4 to 5, so the range is
                // "B4:B5", which matches zero-based rows 3 and 4.
                valueToMergeStart = lastRowIndex + 1;
                lastRowIndex += group.Count();
                // A one-operation group gives a single cell such as "B4", not a one-cell "B4:B4"
                // range.
                if (valueToMergeStart == lastRowIndex)
                {
                    rangeToMergeString = string.Format("{0}{1}", rangeToMerge, valueToMergeStart);
                }
                else
                    rangeToMergeString = string.Format("{0}{1}:{0}{2}", rangeToMerge, valueToMergeStart, lastRowIndex);
                // Any merge already in the template range is cleared before merging again.
                worksheet[rangeToMergeString].UnMerge();
                worksheet[rangeToMergeString].Merge();
                worksheet[rangeToMergeString].SetValue(group.Key);

                for (int i = 0; i < group.Count(); i++)
                {
                    operation = group.ElementAt(i);
                    worksheet[rowIndex, descriptionCellIndex].SetValue(operation.description);
                    cachedIndex.Add(operation.operationId, rowIndex);
                    rowIndex++;
                }
            }
            return cachedIndex;
        }
        /// <summary>
        /// Gives each role with a non-blank name its own column from columnIndex on, with the name
        /// in rowIndex. An X goes in the row mapped for each of its operations; operations missing
        /// from the map are skipped. Blank-named roles take no column. It returns the last column
        /// used, or columnIndex - 1 when no role was written.
        /// </summary>
        private int AddRole(Worksheet worksheet, Dictionary<int, int> cachedOperation, roleVO[] roleList, int columnIndex, int rowIndex)
        {
            int startRowIndex = rowIndex;
            int startColumnIndex = columnIndex;
            roleVO role;
            string xString = "X";
            for (int i = 0; i < roleList.Length; i++)
            {
                role = roleList[i];
                if (!string.IsNullOrWhiteSpace(role.roleName))
                {

                    worksheet.Cells[rowIndex, columnIndex].SetValue(role.roleName);
                    if (role.roleItemList != null)
                    {
                        foreach (roleItemVO roleItem in role.roleItemList)
                        {
                            int operationId = roleItem.operationId;
                            if (cachedOperation.Keys.Any(id => id.Equals(operationId)))
                                worksheet.Cells[cachedOperation[operationId], columnIndex].SetValue(xString);
                        }
                    }
                    columnIndex++;
                }
            }
            return columnIndex - 1;
        }
        /// <summary>
        /// Zero-based rowIndex 1 becomes A1 row 2. Example: columns 3 to 5 give "D2:F2"; a single
        /// role column gives just "D2".
        /// </summary>
        private void AddHeader(Worksheet worksheet, int rowIndex, int startColumnIndex, int lastColumnIndex, string value)
        {
            string startColumn = worksheet.Columns[startColumnIndex].Heading;
            string lastColumn = worksheet.Columns[lastColumnIndex].Heading;
            string mergeRange;
            if (startColumnIndex != lastColumnIndex)
            {
                mergeRange = $"{startColumn}{rowIndex + 1}:{lastColumn}{rowIndex + 1}";
            }
            else
                mergeRange = $"{startColumn}{rowIndex + 1}";
            worksheet[mergeRange].UnMerge();
            worksheet[mergeRange].Merge();
            worksheet[mergeRange].SetValue(value);
        }
        /// <summary>
        /// Builds three A1 ranges from zero-based indexes. Example: start (1,2), last column 5 and
        /// last row 7 give "B3:F8" for the whole table, "B3:F3" for the role-name row, and "D2:F3"
        /// for the header and names over the role columns.
        /// </summary>
        public void FormatSheet(Worksheet workSheet, int startColumnIndex, int startRowIndex, int lastColumnIndex, int lastRowIndex)
        {

            string[] ranges = new string[3];
            string firstCellColumn;
            string lastCellColumn;
            string firstCellRow;
            string lastCellRow;
            string range;
            // With no operations the table range stops at the role-name row, so it becomes "B3:F3"
            // in the example.
            if (lastRowIndex == -1)
                lastCellRow = $"{workSheet.Columns[lastColumnIndex].Heading}{startRowIndex + 1}";
            else
                lastCellRow = $"{workSheet.Columns[lastColumnIndex].Heading}{lastRowIndex + 1}";
            firstCellRow = $"{workSheet.Columns[startColumnIndex].Heading}{startRowIndex + 1}";

            range = $"{firstCellRow}:{lastCellRow}";
            ranges[0] = range;

            lastCellColumn = $"{workSheet.Columns[lastColumnIndex].Heading}{startRowIndex + 1}";
            range = $"{firstCellRow}:{lastCellColumn}";
            ranges[1] = range;

            // The third range starts two columns right of startColumnIndex and one A1 row above
            // the name row, which is where AddHeader wrote.
            firstCellColumn = $"{workSheet.Columns[startColumnIndex + 2].Heading}{startRowIndex}";
            range = $"{firstCellColumn}:{lastCellColumn}";
            ranges[2] = range;

            workSheet.DefaultColumnWidth = 400f;

            // Format first range
            workSheet[ranges[0]].AutoFitColumns();
            workSheet[ranges[0]].AutoFitRows();
            workSheet[ranges[0]].Alignment.Vertical = SpreadsheetVerticalAlignment.Center;
            workSheet[ranges[0]].Alignment.Horizontal = SpreadsheetHorizontalAlignment.Center;
            workSheet[ranges[0]].Borders.SetAllBorders(System.Drawing.Color.Black, BorderLineStyle.Thin);
            // Column C holds the operation descriptions; it is set back to left alignment after
            // the table range was centred.
            workSheet.Columns[2].Alignment.Horizontal = SpreadsheetHorizontalAlignment.Left;

            //Format second range
            workSheet[ranges[1]].FillColor = System.Drawing.Color.LightBlue;
            workSheet[ranges[1]].Alignment.Horizontal = SpreadsheetHorizontalAlignment.Center;
            workSheet[ranges[1]].Borders.SetAllBorders(System.Drawing.Color.Black, BorderLineStyle.Thin);

            //Format Third range
            workSheet[ranges[2]].FillColor = System.Drawing.Color.LightBlue;
            workSheet[ranges[2]].Alignment.Horizontal = SpreadsheetHorizontalAlignment.Center;
            workSheet[ranges[2]].Borders.SetAllBorders(System.Drawing.Color.Black, BorderLineStyle.Thin);
        }
        #endregion

    }
}
