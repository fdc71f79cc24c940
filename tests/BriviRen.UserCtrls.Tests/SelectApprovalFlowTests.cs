/*
 * Builds the approval flow chooser's view model from one fixed ApprovalResultDTO and checks what
 * it offers. It checks the creator title codes, which code is chosen first, and the approver steps
 * of that code with their first approvers. A second fact switches to the other code and rebuilds
 * the steps.
 */
using System.Collections.Generic;
using System.Linq;
using BriviRen.UserControls.SelectApprovalFlow;
using BriviRen.UserControls.SelectApprovalFlow.Model;
using Xunit;

namespace BriviRen.UserCtrls.Tests
{
    /// <summary>
    /// The approval flow chooser: creator title codes and the approver rows of the chosen code.
    /// (Apply calls DialogHelper, whose signature names WPF types, so it does not run under Mono.)
    /// </summary>
    public class SelectApprovalFlowTests
    {
        /// <summary>
        /// Shared staff instances, because Assert.Same checks that the view model hands back these
        /// exact objects.
        /// </summary>
        private static readonly StaffDTO Anna = new StaffDTO { staffCode = "S1" };
        private static readonly StaffDTO Binh = new StaffDTO { staffCode = "S2" };

        /// <summary>
        /// Creator BA has one step, to SM, with sequence 2. Creator SM has two steps: AM with
        /// sequence 1 and approvers Binh then Anna, and RM with sequence 2 and no approvers.
        /// </summary>
        private static ApprovalResultDTO Flow()
        {
            return new ApprovalResultDTO
            {
                documentNumber = "TR001",
                approvalTitlesDTO = new List<ApprovalTitleDTO>
                {
                    new ApprovalTitleDTO { creatorTitleCode = "BA", creatorTitleName = "Beauty advisor", approverTitleCode = "SM", sequence = 2, module = "TRANSFER", approversDTO = new List<StaffDTO> { Anna } },
                    new ApprovalTitleDTO { creatorTitleCode = "SM", creatorTitleName = "Store manager", approverTitleCode = "AM", sequence = 1, module = "TRANSFER", approversDTO = new List<StaffDTO> { Binh, Anna } },
                    new ApprovalTitleDTO { creatorTitleCode = "SM", creatorTitleName = "Store manager", approverTitleCode = "RM", sequence = 2, module = "TRANSFER", approversDTO = new List<StaffDTO>() }
                }
            };
        }

        [Fact]
        public void TheCreatorCodeOfTheFirstStepIsChosenWithItsStepsAndTheirFirstApprovers()
        {
            var model = new SelectApprovalFlowModalViewModel("S9", Flow());

            // SM is listed before BA although BA comes first in the DTO, because SM owns the
            // sequence 1 step.
            Assert.Equal(new[] { "SM", "BA" }, model.CreatorTitleCodeList.Select(x => x.creatorCode));
            Assert.Equal("SM", model.SelectedCreatorTitleCode.creatorCode);
            Assert.True(model.CanApply);
            // SM's steps in sequence order: AM (1), then RM (2).
            Assert.Equal(new[] { "AM", "RM" }, model.SelectedCurrentApprovalTitleList.Select(x => x.currentApprovalTitle.approverTitleCode));
            Assert.Same(Binh, model.SelectedCurrentApprovalTitleList[0].currentStaff);
            // Each step takes its first approver. RM has an empty list, so its staff is null, and
            // CanApply is still true.
            Assert.Null(model.SelectedCurrentApprovalTitleList[1].currentStaff);
        }

        [Fact]
        public void ChoosingAnotherCreatorCodeRebuildsTheSteps()
        {
            var model = new SelectApprovalFlowModalViewModel("S9", Flow());

            model.SelectedCreatorTitleCode = model.CreatorTitleCodeList[1];
            // The steps are rebuilt by OnSelectedApprovalFlow, which the test calls after setting
            // the selection.
            model.OnSelectedApprovalFlow();

            // BA has a single step, to SM, whose only approver is Anna.
            Assert.Equal(new[] { "SM" }, model.SelectedCurrentApprovalTitleList.Select(x => x.currentApprovalTitle.approverTitleCode));
            Assert.Same(Anna, model.SelectedCurrentApprovalTitleList[0].currentStaff);
        }
    }
}
