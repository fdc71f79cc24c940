/*
 * View model for the return-order confirmation tab, built over the inventory service. On
 * construction it checks the confirm-return permission and sets CanViewList from the view-list
 * permission, then raises a change notice so bound controls pick up the value.
 */
using Caliburn.Micro;
using System.Xml.Serialization;
using MivoLix.Views.Sale.Objects;
using System.Linq.Expressions;
using BriviRen.Services.InventoryServices;
using BriviRen.ServicesInterface.MDITab;
 
namespace MivoLix.Views.Sale.SaleOrder
{
    class ConfirmReturnOrderModel : MDITabViewBase<BriviRen.Services.InventoryServices.ISSMInventoryService>
    {
        public ConfirmReturnOrderModel()
        {
            CheckPermission(ListOperationName_New.CF_Return_Ord);
            // CanViewList is an auto-property with no notifying setter, so the explicit
            // NotifyOfPropertyChange on the next line is what tells bindings the value changed.
            CanViewList = HavePermission(ListOperationName_New.V_Return_Ord_L);
            NotifyOfPropertyChange(() => CanViewList);
        }
 
        public bool CanViewList { get; set; }
    }
}
