/*
 * Backs a modal dialog where the user picks the creator title that an approval flow starts from,
 * and an approving staff member for each approval step of that title. It then turns those picks
 * into approvalVO records. The constructor groups the incoming approval titles by creator code,
 * selects the first group and calls OnSelectedApprovalFlow, which builds one row per step with its
 * first approver preselected. Apply reads the rows into submitTransfers and closes the dialog with
 * IsCancelled false only when every row has a staff member; otherwise IsCancelled stays true, as
 * the constructor set it. CanApply follows whether a creator title is selected.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Caliburn.Micro;
using BriviRen.Language;
using BriviRen.UserControls.SelectApprovalFlow.Model;
using BriviRen.UserCtrls.DialogHelper;
using BriviRen.WSProxy.WcfUserService;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;
using Microsoft.Practices.EnterpriseLibrary.Logging;

namespace BriviRen.UserControls.SelectApprovalFlow
{
    public class SelectApprovalFlowModalViewModel : Screen
    {

        /// <summary>
        /// Source of the document number stamped on every record Apply builds.
        /// </summary>
        public ApprovalResultDTO approvalResultDTO;
        /// <summary>
        /// Written as requesterCode on each record Apply builds.
        /// </summary>
        public string requesterStaffCode;
        /// <summary>
        /// Records built by Apply. The list is cleared at the start of each Apply, so after a run
        /// that stopped at a row without staff it holds only the rows before that one.
        /// </summary>
        public List<approvalVO> submitTransfers;
        bool _canApply;
        /// <summary>
        /// Enables the apply action; it is set false while Apply runs and is otherwise recomputed
        /// by UpdateCanApply.
        /// </summary>
        public bool CanApply
        {
            get
            {
                return _canApply;
            }
            set
            {
                _canApply = value;
                NotifyOfPropertyChange(() => CanApply);
            }
        }

        bool _isCancelled;
        /// <summary>
        /// True from construction onward; it becomes false only after Apply has built a record for
        /// every row and closed the dialog.
        /// </summary>
        public bool IsCancelled
        {
            get
            {
                return _isCancelled;
            }
            set
            {
                _isCancelled = value;
                NotifyOfPropertyChange(() => IsCancelled);
            }
        }

        BindableCollection<CreatorTitleCodeModel> _creatorTitleCodeList;
        public BindableCollection<CreatorTitleCodeModel> CreatorTitleCodeList
        {
            get
            {
                return _creatorTitleCodeList;
            }
            set
            {
                _creatorTitleCodeList = value;
                NotifyOfPropertyChange(() => CreatorTitleCodeList);
            }
        }

        CreatorTitleCodeModel _selectedCreatorTitleCode;
        /// <summary>
        /// Setting this recomputes CanApply but does not rebuild the rows; OnSelectedApprovalFlow
        /// must be called for that.
        /// </summary>
        public CreatorTitleCodeModel SelectedCreatorTitleCode
        {
            get
            {
                return _selectedCreatorTitleCode;
            }
            set
            {
                _selectedCreatorTitleCode = value;
                NotifyOfPropertyChange(() => SelectedCreatorTitleCode);
                UpdateCanApply();
            }
        }

        BindableCollection<ApprovalTitleDTO> _currentApprovalTitleList;
        /// <summary>
        /// Every approval title from the result in its original order, across all creator codes;
        /// OnSelectedApprovalFlow filters it by the selected creator.
        /// </summary>
        public BindableCollection<ApprovalTitleDTO> CurrentApprovalTitleList
        {
            get
            {
                return _currentApprovalTitleList;
            }
            set
            {
                _currentApprovalTitleList = value;
                NotifyOfPropertyChange(() => CurrentApprovalTitleList);
            }
        }

        BindableCollection<ApprovalTitleCodeComboboxModel> _selectedCurrentApprovalTitleList;
        /// <summary>
        /// One row per approval step of the selected creator title, each pairing the title with the
        /// staff member chosen for it.
        /// </summary>
        public BindableCollection<ApprovalTitleCodeComboboxModel> SelectedCurrentApprovalTitleList
        {
            get
            {
                return _selectedCurrentApprovalTitleList;
            }
            set
            {
                _selectedCurrentApprovalTitleList = value;
                NotifyOfPropertyChange(() => SelectedCurrentApprovalTitleList);
                UpdateCanApply();
            }
        }


        public SelectApprovalFlowModalViewModel(string requesterStaffCode, ApprovalResultDTO submitTransferResult)
        {
            IsCancelled = true;
            this.requesterStaffCode = requesterStaffCode;
            this.approvalResultDTO = submitTransferResult;
            submitTransfers = new List<approvalVO>();
            CreatorTitleCodeList = new BindableCollection<CreatorTitleCodeModel>();
            CurrentApprovalTitleList = new BindableCollection<ApprovalTitleDTO>();
            SelectedCurrentApprovalTitleList = new BindableCollection<ApprovalTitleCodeComboboxModel>();
            // Sorting before grouping makes the creator list follow the lowest sequence of each
            // creator, because GroupBy keeps groups in the order their first item appears: for
            // sequences A:2, B:1, A:3 the list is B then A, and each entry's name comes from the
            // first title in its group.
            var creatorTitleCodeGroup = submitTransferResult.approvalTitlesDTO.OrderBy(x=>x.sequence).GroupBy(x => x.creatorTitleCode);
            // The grouping query is deferred, so Count and each ElementAt run it again over the
            // source.
            for (int i = 0; i < creatorTitleCodeGroup.Count(); i++)
            {
                CreatorTitleCodeList.Add(new CreatorTitleCodeModel
                {
                    creatorCode = creatorTitleCodeGroup.ElementAt(i).First().creatorTitleCode,
                    creatorCodeName = creatorTitleCodeGroup.ElementAt(i).First().creatorTitleName
                });

            }

            foreach (ApprovalTitleDTO approvalRequest in submitTransferResult.approvalTitlesDTO)
            {
                CurrentApprovalTitleList.Add(approvalRequest);
            }
            // With no titles nothing is selected and no rows are built, so CanApply keeps its
            // default of false.
            if(CreatorTitleCodeList.Count() > 0)
            {
                SelectedCreatorTitleCode = CreatorTitleCodeList[0];
                OnSelectedApprovalFlow();
            }
        }


        public void Apply()
        {
            CanApply = false;
            try
            {
                // Cleared first so that a retry after a failed attempt does not add duplicate
                // records.
                submitTransfers.Clear();
                foreach (ApprovalTitleCodeComboboxModel appTitleModel in SelectedCurrentApprovalTitleList)
                {
                    if (appTitleModel.currentStaff != null)
                    {
                        // Narrows a copy of the title's approver list to the chosen staff,
                        // matched with ==, so index 0 below is that staff.
                        var chosenApprovers = appTitleModel.currentApprovalTitle.approversDTO.
                            Where(val => val == appTitleModel.currentStaff).ToList();
                        // The step with sequence 1 starts with status "1" and every later step
                        // with "0".
                        string approvalStatus = "0";
                        if (appTitleModel.currentApprovalTitle.sequence == 1)
                        {
                            approvalStatus = "1";
                        }
                        submitTransfers.Add(new approvalVO
                        {
                            module = appTitleModel.currentApprovalTitle.module,
                            createdDate = DateTime.Now,
                            refDocNumber = approvalResultDTO.documentNumber,
                            sequence = appTitleModel.currentApprovalTitle.sequence,
                            requesterTitleCode =  appTitleModel.currentApprovalTitle.creatorTitleCode,
                            requesterCode = requesterStaffCode,
                            approverTitleCode = appTitleModel.currentApprovalTitle.approverTitleCode,
                            approverCode = chosenApprovers[0].staffCode,
                            aprovalStatus = approvalStatus
                        });
                    }
                    else
                    {
                        DialogHelper.ShowErrorMessage(
                            LanguageManager.GetResource("PleaseSelectApprover"));
                        // Stopping here leaves fewer records than rows, so the count check below
                        // keeps the dialog open; with three rows and no staff on the second, one
                        // record is built and 1 is not 3.
                        break;
                    }

                }

                // With zero rows both counts are 0, so the dialog closes with IsCancelled false
                // and no records.
                if (submitTransfers.Count() == SelectedCurrentApprovalTitleList.Count())
                {
                    IsCancelled = false;
                    this.TryClose();
                }

               
            }
            catch (Exception exc)
            {
                // Any exception, such as indexing an empty match list, is only logged, and the
                // dialog stays open.
                Logger.Write(
                    "Exception on load Save :"
                    + exc.Message + "\n" + exc.StackTrace);
            }
            finally
            {
                // Runs on every exit path to re-enable the action disabled at the top, unless no
                // creator title is selected.
                UpdateCanApply();
            }

        }
        public void Close()
        {
            IsCancelled = true;
            this.TryClose();
        }
        /// <summary>
        /// Rebuilds the rows for the selected creator title in the order of
        /// CurrentApprovalTitleList rather than by sequence, preselecting each step's first
        /// approver, or null when the step has none. It needs SelectedCreatorTitleCode to be set;
        /// otherwise the comparison throws and the exception goes to the Server Policy handler.
        /// </summary>
        public void OnSelectedApprovalFlow()
        {
            try
            {
                SelectedCurrentApprovalTitleList.Clear();
                foreach (ApprovalTitleDTO creatorTitleCodeModel in CurrentApprovalTitleList)
                {
                    if (SelectedCreatorTitleCode.creatorCode == creatorTitleCodeModel.creatorTitleCode)
                    {
                        SelectedCurrentApprovalTitleList.Add(
                            new ApprovalTitleCodeComboboxModel
                            {
                                currentApprovalTitle = creatorTitleCodeModel,
                                currentStaff = creatorTitleCodeModel.approversDTO == null ||
                                               creatorTitleCodeModel.approversDTO.Count <= 0
                                    ? null
                                    : creatorTitleCodeModel.approversDTO[0]

                            });
                    }

                }

                // Raises the property change for the same collection instance after it has been
                // refilled.
                NotifyOfPropertyChange(()=>SelectedCurrentApprovalTitleList);
            }
            catch (Exception exception)
            {
                ExceptionPolicy.HandleException(exception, "Server Policy");
            }
        }
        /// <summary>
        /// Only the creator selection is checked here; rows without staff are caught by Apply.
        /// </summary>
        public void UpdateCanApply()
        {
            if (SelectedCreatorTitleCode != null)
            {
                CanApply = true;
            }
            else
            {
                CanApply = false;
            }

        }


    }
}
