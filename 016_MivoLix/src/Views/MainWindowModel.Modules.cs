using System;
using System.Linq;
using System.ComponentModel.Composition;
using System.Diagnostics;
using System.IO.Compression;
using System.Windows;
using System.Windows.Data;
using System.Xml.XPath;
using System.IO;
using System.Reflection;
using System.Windows.Controls;
using Caliburn.Micro;
using Microsoft.Win32;
using MivoLix.Views.DashBoardView;
using MivoLix.Views.Admin;
using BriviRen.ServicesInterface.MDITab;
using MivoLix.Views.CRM;
using MivoLix.Views.Sale.PoS;
using MivoLix.Views.Customer;
using MivoLix.Views.AdvanceSearch;
using BriviRen.ServicesInterface;
using BriviRen.Language;
using BriviRen.ServicesInterface.Report;
using BriviRen.ServicesInterface.Promotion;
using MivoLix.Views.Promotion;
using BriviRen.Promotion.Views;
using BriviRen.ServicesInterface.Procurement;
using MivoLix.Views.Catalog;
using MivoLix.Views.Catalog.ValueObject;
using MivoLix.Views.Price;
using MivoLix.Views.StockInventory.StockInventory;
using MivoLix.Views.Master_Data.Price;
using MivoLix.Views.Master_Data.EntirePOS;
using MivoLix.Views.Master_Data.Inventory;
using MivoLix.Views.StockInventory.TransferRequest;
using MivoLix.Views.Inventory;
using MivoLix.Views.MasterData.Payment;
using MivoLix.Views.Sale;
using BriviRen.Framework;
using MivoLix.Views.Sale.PoS.Menu;
using MivoLix.Views.Reason.Discount;
using MivoLix.RestaurantModule.RestaurantImp;
using MivoLix.Views.Reason.Void;
using MivoLix.Views.Order;
using MivoLix.Views.Master_Data.Currency;
using BriviRen.UserCtrls.DialogHelper;
using BriviRen.ServicesInterface.Main;
using MivoLix.Views.Master_Data.Ingredient;
using DevExpress.Xpf.DemoBase;
using BriviRen.Cache;
using BriviRen.Services;
using BriviRen.Services.LocalService;
using BriviRen.WSProxy.WcfSaleService;
using MivoLix.Views.Purchasing;
using MivoLix.Views.Monitoring;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;
using Microsoft.Practices.EnterpriseLibrary.Logging;
using MivoLix.Views.CRM.MarketingCampaign;
using MivoLix.Views.MasterData.Membership;

namespace MivoLix.Views
{
    /// <summary>
    /// The shell's menu handlers that open the promotion list, DisplayPromotionModel, which
    /// 002_BriviRenPromotion/src/MivoLix/Views holds; built with issue 10.
    /// </summary>
    public partial class MainWindowModel
    {
		#region Promotion
		public void Open_PromotionList()
		{
			OpenGenericItem(LanguageKeys.DISPLAY_PROMOTION, 0, () => new DisplayPromotionModel());
		}
		#endregion

        #region Promotion Campaign
		/// <summary>
		/// Opens the same promotion list as Open_PromotionList.
		/// </summary>
		public void Open_DisplayPromotionCampaign()
		{
            Open_PromotionList();
		}
		#endregion
    }
}
