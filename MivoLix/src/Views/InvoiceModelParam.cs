/*
 * Carries options for loading invoice data: three flags that limit the data to today, the current
 * store and the current terminal, and an optional sale service.
 */
using System.Windows;
using BriviRen.Language;
using BriviRen.DBEntity;
using BriviRen.Common;
using BriviRen.ServicesInterface;
using BriviRen.Services;
using BriviRen.UserCtrls.DialogHelper;
using MivoLix.Views.Sale.PoS.PoSHelper;
using MivoLix.Views.Sale.PoS;
using BriviRen.Framework;
using BriviRen.Services.SaleServices;
using BriviRen.UserCtrls;
using DevExpress.Xpf.Grid;
using System.Windows.Controls;
using MivoLix.Views.Sale;
using Caliburn.Micro;

namespace MivoLix.Views
{
    public class InvoiceModelParam
    {
        public bool IsGetDataToday { get; set; }
        public bool IsGetDataCurrentStore { get; set; }
        public bool IsGetDataCurrentTerminal { get; set; }

        public ISSMSaleService SaleService { get; set; }

        /// <summary>
        /// A new instance applies all three limits and has no sale service until a caller assigns
        /// one.
        /// </summary>
        public InvoiceModelParam()
        {
            IsGetDataToday = true;
            IsGetDataCurrentStore = true;
            IsGetDataCurrentTerminal = true;

            SaleService = null;
        }
    }
}
