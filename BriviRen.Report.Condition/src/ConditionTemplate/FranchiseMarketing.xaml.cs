/*
 * Reuses the franchise chooser from FranchiseUpdate, changing only the result constant to "fm" and
 * the dialog type code to FRANCHISE_MARKETING.
 */
namespace BriviRen.Report.Condition.ConditionTemplate
{
    using System.Windows;
    using System.Windows.Controls;
    using DevExpress.Xpf.Editors;
    using BriviRen.UserCtrls.DialogHelper;
    using BriviRen.UserCtrls.ChoosingBox;
    using BriviRen.Common.Report;
    using BriviRen.Common.Promotion;    

    public class FranchiseMarketing : FranchiseUpdate
    {
        
        protected override string GetResultConstant() { return "fm"; }

        protected override string GetTypeCode()
        {
            return "FRANCHISE_MARKETING";
        }
    }
}
