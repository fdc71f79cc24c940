/*
 * Declares three parameterless void delegate types in two namespaces. LoadData sits under
 * purchasing planning views, and ValidateComplete and ValidatedComplete sit under the condition
 * namespace with the condition controls.
 */
using BriviRen.Procurement.Condition;
using BriviRen.Procurement.Condition.Base;
using BriviRen.Procurement.Infrastructure;
using BriviRen.Procurement.Infrastructure.Utils;
using BriviRen.Procurement.Services;
using System.Dynamic;
using System.Windows.Controls;
using DevExpress.Spreadsheet;
using DevExpress.Xpf.Grid;
using DevExpress.Xpf.PivotGrid;
using DevExpress.Xpf.Spreadsheet;

namespace BriviRen.Procurement.Views.PurchasingPlanning
{
    public delegate void LoadData();

}

namespace BriviRen.Procurement.Condition
{
    public delegate void ValidateComplete();

    public delegate void ValidatedComplete();
}
