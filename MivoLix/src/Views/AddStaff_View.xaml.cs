/*
 * Backs a staff record tab: it loads a staff member, keeps the tab's lists bound to the record,
 * validates and saves it to the user service, and guards closing against unsaved edits. Construct
 * or Construct(object) hands a StaffDTO to Constructor, which takes a JSON snapshot and loads the
 * record on a separate thread. InitStaff fetches the full record when it has a code, fills Staff
 * and the uniform, document and history collections, then retakes the snapshot. CanClose compares
 * a fresh serialization of Staff with that snapshot and asks before discarding changes unless a
 * save has succeeded. Save checks each validation stage in turn, switching the view to the tab
 * with the error; BuildStaff then turns Staff and the collections into a staffVO, sent as an add
 * or an update depending on IsEdit.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Threading;
using Caliburn.Micro;
using BriviRen.Language;
using BriviRen.ServicesInterface.MDITab;
using BriviRen.ServicesInterface.Promotion.CustomEvent;
using BriviRen.UserCtrls.DialogHelper;
using BriviRen.WSProxy.WcfInventoryService;
using BriviRen.WSProxy.WcfMasterDataService;
using BriviRen.WSProxy.WcfUserService;
using MivoLix.Views.Common;
using MivoLix.Views.Staff.Infrastructure;
using Microsoft.Practices.EnterpriseLibrary.Logging;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;
using System.ServiceModel;
using BriviRen.Framework;
using System.IO;
using Newtonsoft.Json;
using System.Windows;

namespace MivoLix.Views
{
    /// <summary>
    /// Registered with MEF under the contract name STAFF_VIEW_SCREEN, so it is resolved by that
    /// name rather than by type.
    /// </summary>
    [Export("STAFF_VIEW_SCREEN")]
    public class AddStaff_ViewModel : MDITabViewBase<BriviRen.Services.UserServices.IUserService>, IGenericInterface
    {
        /// <summary>
        /// Raised with null event data only after a successful add or update, just before the tab
        /// is closed.
        /// </summary>
        public event RefreshAfterEdit EditSuccess;

        private bool _CanViewStaffList;

        public bool CanViewStaffList
        {
            get { return _CanViewStaffList; }
            set
            {
                _CanViewStaffList = value;
                NotifyOfPropertyChange(() => CanViewStaffList);
            }
        }

        private StaffDTO _staffDTO;

        public StaffDTO Staff
        {
            get { return _staffDTO; }
            set
            {
                _staffDTO = value;
                NotifyOfPropertyChange(() => Staff);
            }
        }

        private BindableCollection<StaffUniformDTO> _staffUniforms;

        public BindableCollection<StaffUniformDTO> StaffUniforms
        {
            get { return _staffUniforms; }
            set
            {
                _staffUniforms = value;
                NotifyOfPropertyChange(() => StaffUniforms);
            }
        }

        private BindableCollection<StaffDocDTO> _staffDocuments;

        public BindableCollection<StaffDocDTO> StaffDocuments
        {
            get { return _staffDocuments; }
            set
            {
                _staffDocuments = value;
                NotifyOfPropertyChange(() => StaffDocuments);
            }
        }

        private BindableCollection<StaffHistoryDTO> _staffHistories;

        public BindableCollection<StaffHistoryDTO> StaffHistories
        {
            get { return _staffHistories; }
            set
            {
                _staffHistories = value;
                NotifyOfPropertyChange(() => StaffHistories);
            }
        }

        public AddStaff_View ViewPage { get; set; }

        /// <summary>
        /// Set only after a successful save so CanClose skips the unsaved-changes prompt;
        /// Constructor and ClearAllData reset it.
        /// </summary>
        private bool DataSaveSuccess;
        /// <summary>
        /// History rows are validated in Save only when this is true.
        /// </summary>
        public bool staffHistoryEditable;
        public bool HasData { get; set; }
        /// <summary>
        /// Chooses updateStaff over addStaff in Save.
        /// </summary>
        public bool IsEdit { get; set; }

        public AddStaff_ViewModel()
            : base()
        {
            strCheck = string.Empty;
            DisplayName = LanguageManager.GetResource("AddStaff");
            // Set once here from the V_Staff_L permission.
            CanViewStaffList = HavePermission(ListOperationName_New.V_Staff_L);
        }

        /// <summary>
        /// JSON of Staff as last loaded; CanClose compares the current JSON against it to detect
        /// edits.
        /// </summary>
        public String strCheck;
        public override void CanClose(Action<bool> callback)
        {
            // After a successful save the close proceeds at once. Otherwise, if the serialized
            // record differs from strCheck and the user does not answer Yes, the callback is never
            // invoked, so the close does not go ahead.
            if (DataSaveSuccess == true)
            {
                base.CanClose(callback);
                return;
            }
            String strMsg = LanguageResource.GetLanguage("MSG_DAT_007");

            String NewCheck = JsonConvert.SerializeObject(Staff);

            if (!NewCheck.Equals(strCheck))
            {
                if (DialogHelper.ShowConfirmMessage(strMsg) == System.Windows.MessageBoxResult.Yes)
                {
                    base.CanClose(callback);
                    return;
                }
            }
            else
                base.CanClose(callback);
        }


        public void Constructor(StaffDTO staffVo)
        {
            strCheck = JsonConvert.SerializeObject(staffVo);
            DataSaveSuccess = false;
            // Loading runs on its own thread, so Constructor returns before Staff is set; strCheck
            // is taken first so CanClose has a baseline in the meantime.
            Thread initStaffThread = new Thread(new ParameterizedThreadStart(InitStaff));
            initStaffThread.Start(staffVo);
        }
        /// <summary>
        /// If the argument is not a StaffDTO, or a staff record with a code is not found or cannot
        /// be loaded, the method returns with Staff unchanged. The busy flag stays Visible on every
        /// path here.
        /// </summary>
        private void InitStaff(object staff)
        {
            this.IsBusy = System.Windows.Visibility.Visible;
            var transformedVo = staff as StaffDTO;

            if (transformedVo == null)
            {
                return;
            }

            if (!string.IsNullOrWhiteSpace(transformedVo.staffCode))
            {
                staffVO result;
                // This runs on its own thread, where an exception would end the program, so a
                // failed call is reported and the record is not loaded.
                try
                {
                    result = dataService.getStaff(transformedVo.staffID);
                }
                catch (Exception ex)
                {
                    Logger.Write(ex, "General");
                    DialogHelper.ShowErrorMessage(LanguageResource.ErrorToLoadDataFromServer);
                    return;
                }

                if (result == null) //if staff doesn't exist just exit to avoid exception
                {
                    return;
                }
                else
                {
                    // The server copy replaces the DTO that was passed in and is marked not
                    // editable.
                    transformedVo = StaffDTO.TransformToDTO(result);
                    transformedVo.CanEdit = false;
                }
            }

            this.Staff = transformedVo;
            this.Staff.InitDataForList();
            

            this.Staff.GenerateData();
            // Each collection is rebuilt from the matching Staff list, or set to null when that
            // list is null; Save and BuildStaff check for null before use.
            if (this.Staff.UniformDTOs != null)
            {
                StaffUniforms = new BindableCollection<StaffUniformDTO>(this.Staff.UniformDTOs);
            }
            else
                StaffUniforms = null;

            if (this.Staff.StaffDocumentDTO != null)
            {

                StaffDocuments = new BindableCollection<StaffDocDTO>(this.Staff.StaffDocumentDTO);
            }
            else
                StaffDocuments = null;

            if (this.Staff.StaffHistoryDTO != null)
            {
                StaffHistories = new BindableCollection<StaffHistoryDTO>(this.Staff.StaffHistoryDTO);
            }
            else
                StaffHistories = null;

            // The snapshot is retaken after loading so values filled in by loading are not seen by
            // CanClose as user edits.
            strCheck = JsonConvert.SerializeObject(this.Staff);
        }

        public void ViewLoad(object obj)
        {
            // A null or other object leaves ViewPage null, and Save then validates without
            // switching tabs.
            this.ViewPage = obj as AddStaff_View;
        }

        public void Save(bool validationFlag)
        {
            try
            {
                // Validation stops at the first failing stage and selects its tab: RevalidateLeft
                // selects tab 0, RevalidateRight tab 4, documents tab 2, history tab 3.
                Staff.RevalidateLeft();
                if (Staff.hasError)
                {
                    if (ViewPage != null)
                    {
                        ViewPage.tabCtrl.SelectedIndex = 0;
                    }
                    return;
                }

                Staff.RevalidateRight();
                if (Staff.hasError)
                {
                    if (ViewPage != null)
                    {
                        ViewPage.tabCtrl.SelectedIndex = 4;
                    }
                    return;
                }

                bool validateSuccess = true;

                if (StaffDocuments != null)
                {


                    // Apply validates every document so each can show its own errors, while
                    // validateSuccess keeps the first failure: for results ok, failed, ok it ends
                    // false.
                    StaffDocuments.Apply(x =>
                    {
                        x.Validate();

                        if (validateSuccess)
                        {
                            validateSuccess = x.ValidateSuccess;
                        }
                    });
                }

                if (!validateSuccess)
                {

                    if (ViewPage != null)
                    {
                        ViewPage.tabCtrl.SelectedIndex = 2;
                    }
                    return;
                }

                // validateSuccess is still true here because a document failure has already
                // returned.
                if (StaffHistories != null
                    && staffHistoryEditable)
                {
                    StaffHistories.Apply(x =>
                    {
                        x.Validate();

                        if (validateSuccess)
                        {
                            validateSuccess = x.ValidateSuccess;
                        }
                    });

                }

                if (!validateSuccess)
                {
                    if (ViewPage != null)
                    {
                        ViewPage.tabCtrl.SelectedIndex = 3;
                    }
                    return;
                }
                // If BuildStaff or the add or update call throws, the success message,
                // DataSaveSuccess and the close are skipped and the exception is handled below.
                var staffVo = BuildStaff();

                if (!IsEdit)
                {
                    dataService.addStaff(staffVo);
                }
                else
                {
                    dataService.updateStaff(staffVo);
                }

                DialogHelper.ShowInformationMessage(LanguageResource.SAVE_SUCCESS);
                // Set before TryClose so CanClose lets the tab close without the unsaved-changes
                // prompt.
                this.DataSaveSuccess = true;
                if (EditSuccess != null)
                {
                    EditSuccess(this, null);
                }
                TryClose();
                Staff.hasError = false;
            }
            catch (Exception ex)
            {
                Logger.Write(ex, "General");
                // Business faults carry an error code that is shown to the user in translated
                // form; any other exception goes to the Server Policy handler.
                var fe = ex as FaultException<BriviRen.WSProxy.WcfUserService.BusinessException>;
                if (fe != null)
                {
                    //Error Code from Server
                    Logger.Write("Error code from server: " + fe.Detail.errorCode, "General");
                    // The translated code is a resource key, optionally followed by ';' and a
                    // second key: for KEY;ARG the text for KEY is used as a format string and the
                    // text for ARG fills its {0}. With one part, or three or more, only the first
                    // part is used.
                    var msgs = WSErrorCode.TranslateErrorCode(fe.Detail.errorCode).Split(';');
                    String message = LanguageManager.GetResource(msgs[0]);
                    if (msgs.Length == 2) // 2 is a define missing code
                    {
                        //has missing code
                        String missingCode = LanguageManager.GetResource(msgs[1]);
                        message = String.Format(message, missingCode);
                    }
                    DialogHelper.ShowErrorMessage(message);
                }
                else
                {
                    ExceptionPolicy.HandleException(ex, "Server Policy");
                }
            }
        }

        public staffVO BuildStaff()
        {
            // TransformToVO supplies the base values; each block below overwrites one field from
            // the current selections, and a field whose selection is null keeps the value
            // TransformToVO gave it.
            staffVO staffVo = StaffDTO.TransformToVO(Staff);

            #region Build Image
            // The file at the image path is read into the request, with its name and extension
            // (such as ".jpg") taken from that path.
            if (!string.IsNullOrEmpty(staffVo.imagePath))
            {
                var fileVo = new BriviRen.WSProxy.WcfUserService.dataFile();
                var fileInfo = new FileInfo(staffVo.imagePath);
                fileVo.extension = fileInfo.Extension;
                fileVo.fileName = fileInfo.Name;
                fileVo.file = StaffUtils.ImageToBinary(fileInfo.FullName);

                staffVo.imageFile = fileVo;
            }

            #endregion
            #region BuildCounterCode

            if (Staff.SelectedCounters != null)
            {
                // Cast requires every selected counter to be an inventoryVO, and brands below a
                // counterBrandVO, whereas roles, channels and titles skip items of other types.
                staffVo.counterCodes =
                    (from x in Staff.SelectedCounters.Cast<inventoryVO>()
                     select x.Code).ToArray();
            }
            #endregion

            #region BuildBrandCode
            if (Staff.SelectedBrand != null)
            {
                staffVo.brandCodes =
                    (from x in Staff.SelectedBrand.Cast<counterBrandVO>()
                     select x.Code).ToArray();
            }
            #endregion
            #region BuildAccountStatus

            if (Staff.SelectedAccountStatus != null)
            {

                int result = 0;
                // A code that does not parse as an integer leaves accountStatus as TransformToVO
                // set it; marital status and gender below follow the same rule.
                if (int.TryParse(Staff.SelectedAccountStatus.code, out result))
                {
                    staffVo.accountStatus = result;
                }
            }

            #endregion

            #region BuidCountry

            if (Staff.SelectedCountry != null)
            {
                staffVo.nationality = Staff.SelectedCountry.countryName;
            }

            #endregion

            #region BuildManager

            if (Staff.SelectedManager != null)
            {
                staffVo.managerCode = Staff.SelectedManager.Code;
            }
            #endregion

            #region BuildMaritalStatus

            if (Staff.SelectedMaritalStatus != null)
            {
                int result;

                if (int.TryParse(Staff.SelectedMaritalStatus.code, out result))
                {
                    staffVo.maritalStatus = result;
                }
            }

            #endregion

            #region BuildRoles

            if (Staff.SelectedRole != null)
            {
                List<string> roles = new List<string>();

                // Only roleVO items are kept, so a selection with none of them yields an empty
                // array rather than leaving roles unset.
                foreach (var role in this.Staff.SelectedRole)
                {
                    if (role is roleVO)
                        roles.Add((role as roleVO).roleName);
                }
                staffVo.roles = roles.ToArray();
            }
            #endregion

            #region BuildChannels

            if (Staff.SelectedChannel != null)
            {
                List<string> channels = new List<string>();

                foreach (var item in this.Staff.SelectedChannel)
                {
                    if (item is typeVO)
                        channels.Add((item as typeVO).code);
                }

                staffVo.channels = channels.ToArray();
            }
            #endregion

            #region Build Sex

            if (Staff.SelectedSex != null)
            {
                int result;

                if (int.TryParse(Staff.SelectedSex.code, out result))
                {
                    staffVo.gender = result;
                }
            }

            #endregion

            #region BuildTitles

            if (Staff.SelectedTitles != null)
            {
                List<string> titles = new List<string>();

                foreach (var item in Staff.SelectedTitles)
                {
                    if (item is categoryVO)
                        titles.Add((item as categoryVO).Code);
                }

                staffVo.titles = titles.ToArray();
            }
            #endregion

            #region OtherInformation

            // Empty or null collections are not sent, so these fields keep whatever TransformToVO
            // put in them.
            if (this.StaffHistories != null && this.StaffHistories.Any())
                staffVo.historyVOs = this.StaffHistories.Select(x => StaffHistoryDTO.TransformToVO(x)).ToArray();

            if (this.StaffUniforms != null && this.StaffUniforms.Any())
                staffVo.staffUniformVOs = this.StaffUniforms.Select(x => StaffUniformDTO.TransformToVO(x)).ToArray();

            if (this.StaffDocuments != null && this.StaffDocuments.Any())
                staffVo.docVOs = this.StaffDocuments.Select(x => StaffDocDTO.TransformToVO(x)).ToArray();
            #endregion
            return staffVo;
        }


        #region DefaultConstructor

        public void Construct()
        {
            // A new StaffDTO takes the same path as an existing record; InitStaff makes no server
            // call when the staff code is blank.
            var staffVo = new StaffDTO();
            this.Construct(staffVo);
        }
        public void ClearAllData()
        {
            // Staff becomes null, so a later CanClose compares the serialization of null against
            // the last snapshot.
            this.Staff = null;
            DataSaveSuccess = false;
        }
        #endregion

        #region IGenericInterface Members

        public string GetName()
        {
            return string.Empty;
        }

        /// <summary>
        /// This should be object or StaffDTO.
        /// </summary>
        public void Construct(object param)
        {
            Constructor(param as StaffDTO);
        }

        public void SetType(int type)
        {
        }

        public void Construct(params object[] param)
        {
        }

        #endregion
    }

    /// <summary>
    /// The staff (BA) record screen of AddStaff_ViewModel; its tabs are the staff data,
    /// uniforms, documents, history and account.
    /// </summary>
    public partial class AddStaff_View : System.Windows.Controls.UserControl
    {
        public AddStaff_View()
        {
            InitializeComponent();
        }
    }
}
