/*
 * Shell menu handlers that open ingredient and pharmacy screens as tabs of the main window: the
 * ingredient list and ingredient add and edit, goods receipt and its history, competitors, POD and
 * reminders. Every handler except the ingredient editor passes a view model type and a title key
 * to DisplayMDIView. Some of those keys are literal strings and some are LanguageKeys constants.
 * Editing an ingredient instead builds its own AddIngredientViewModel, switches it into edit mode,
 * gives it a title from the language resource and activates it directly. The handlers share no
 * state and can be called in any order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.ComponentModel.Composition;
using System.Threading;
using System.Diagnostics;
using System.Reflection;
using System.Windows.Data;
using System.Dynamic;
using System.IO.Compression;
using System.Xml.XPath;
using System.IO;
using System.Windows.Controls;
using Caliburn.Micro;
using BriviRen.ServicesInterface.MDITab;
using MivoLix.Views.Staff;
using MivoLix.Views.Product;
using MivoLix.Views.Counter.ReplenishmentProgram;
using MivoLix.Views.Customer;
using BriviRen.Framework;
using BriviRen.Security;
using MivoLix.Views.Price;
using MivoLix.Views.Product.StockInventory;
using MivoLix.Views.Customer.Promotion;
using BriviRen.Language;
using MivoLix.Views.Policy;
using MivoLix.Utilities;
using BriviRen.UserCtrls.TheDialog;
using BriviRen.DBEntity.BusinessLogic;
using BriviRen.UserCtrls.DialogHelper;
using MivoLix.Views.Master_Data.Counter_Terminal;
using MivoLix.Views.Counter;
using BriviRen.ServicesInterface.Procurement;
using MivoLix.Views.Procurement;
using MivoLix.Views.StockInventory;
using MivoLix.Views.StockInventory.PhysicalCount_N;
using MivoLix.Views.StockInventory.TransferRequest;
using BriviRen.Services.UserServices;
using BriviRenMessage = BriviRen.Language.LanguageManager;
using MivoLix.Views.Master_Data;
using MivoLix.Views.Customer.SMSCampaign;
using MivoLix.Views.Customer.Email;
using MivoLix.Views.Customer.Common;
using MivoLix.Views.Common;
using MivoLix.Views.Sale;
using MivoLix.Report;
using BriviRen.UserCtrls.GenericReport;
using MivoLix.Views.Survey;
using MivoLix.Report.Transfer;
using BriviRen.Cache;
using MivoLix.Views.Transfer;
using Microsoft.Win32;
using MivoLix.Views.DashBoardView;
using MivoLix.Views.Admin;
using MivoLix.Views.CRM;
using MivoLix.Views.Sale.PoS;
using MivoLix.Views.AdvanceSearch;
using BriviRen.ServicesInterface;
using BriviRen.ServicesInterface.Report;
using BriviRen.ServicesInterface.Promotion;
using MivoLix.Views.Promotion;
using BriviRen.Promotion.Views;
using MivoLix.Views.Catalog;
using MivoLix.Views.Catalog.ValueObject;
using MivoLix.Views.StockInventory.StockInventory;
using MivoLix.Views.Master_Data.Price;
using MivoLix.Views.Master_Data.EntirePOS;
using MivoLix.Views.Master_Data.Inventory;
using MivoLix.Views.Inventory;
using MivoLix.Views.MasterData.Payment;
using MivoLix.Views.Sale.PoS.Menu;
using MivoLix.Views.Reason.Discount;
using MivoLix.RestaurantModule.RestaurantImp;
using MivoLix.Views.Reason.Void;
using MivoLix.Views.Order;
using MivoLix.Views.Master_Data.Currency;
using BriviRen.ServicesInterface.Main;
using MivoLix.Views.Master_Data.Ingredient;
using DevExpress.Xpf.DemoBase;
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
    /// The shell's menu handlers for screens of other versions of the product that this program has
    /// no class for (BriviRen.Pharmacy, MivoLix.Views.Master_Data.Ingredient).
    /// Left out of the build (see the README).
    /// </summary>
    public partial class MainWindowModel
    {
        #region OpenIngredientList
        public void Open_IngredientList()
        {
            // The view model is named by its full namespace, and the title is a language key that
            // DisplayMDIView receives as a plain string.
            DisplayMDIView<MivoLix.Views.Master_Data.Ingredient.IngredientListViewModel>("TitleIngredientList");
        }
        #endregion

        #region Open_AddIngredient
        public void Open_AddIngredient()
        {
            // Adding an ingredient opens AddIngredientViewModel with no edit flag set here. The
            // edit handler below uses the same view model type with IsEdit turned on.
            DisplayMDIView<MivoLix.Views.Master_Data.Ingredient.AddIngredientViewModel>("TitleAddIngredient");
        }
        #endregion

		#region Ingredient
		/// <summary>
		/// Editing builds the view model itself instead of going through DisplayMDIView, so IsEdit
		/// and the title are already set when the screen is activated.
		/// </summary>
		public void Open_EditIngredient()
		{
			// A new instance is created on every call; nothing here looks for an ingredient editor
			// that is already open.
			AddIngredientViewModel addIngredient = new AddIngredientViewModel();
			addIngredient.IsEdit = true;
			// Unlike the keys handed to DisplayMDIView elsewhere, this title is turned into text
			// through LanguageResource.GetLanguage before it is assigned.
			addIngredient.DisplayName = Common.LanguageResource.GetLanguage("TitleEditIngredient");
			// Change notifications for IsEdit and SaveNewVis are raised by hand after the flag is
			// set, so a view bound to either property reads the edit state.
			addIngredient.NotifyOfPropertyChange(() => addIngredient.IsEdit);
			addIngredient.NotifyOfPropertyChange(() => addIngredient.SaveNewVis);
			ActivateItem(addIngredient);
		}
		#endregion

        public void Open_PharmacyAddGoodsReceipt()
        {
            // The pharmacy handlers take their titles from LanguageKeys constants rather than
            // literal strings, and each opens the named pharmacy view model through
            // DisplayMDIView.
            DisplayMDIView<BriviRen.Pharmacy.StockTransfer.AddGoodsReceiptModel>(LanguageKeys.PharmacyAddGR_Title);
        }

        public void Open_PharmacyReceiptHistory()
        {
            DisplayMDIView<BriviRen.Pharmacy.StockTransfer.GoodsReceiptHistoryModel>(LanguageKeys.PharmacyGRHistory_Title);
        }

        public void OpenCompetitorList()
        {
            DisplayMDIView<BriviRen.Pharmacy.Competitor.CompetitorListViewModel>(LanguageKeys.PharmacyCompetitorList_Title);
        }

        /// <summary>
        /// Competitor editing goes through DisplayMDIView just like the list, so no edit flag or
        /// record is passed in from here.
        /// </summary>
        public void OpenEditCompetitor()
        {
            DisplayMDIView<BriviRen.Pharmacy.Competitor.EditCompetitorViewModel>(LanguageKeys.PharmacyEditCompetitor_Title);
        }

        public void OpenPODList()
        {
            DisplayMDIView<BriviRen.Pharmacy.POD.PODListViewModel>(LanguageKeys.PharmacyPODList_Title);
        }

        /// <summary>
        /// Adding and listing POD and reminders follow the same pattern; each pair differs only in
        /// the view model type and the title key.
        /// </summary>
        public void OpenAddPOD()
        {
            DisplayMDIView<BriviRen.Pharmacy.POD.AddPODModel>(LanguageKeys.PharmacyAddPOD_Title);
        }

        public void OpenAddReminder()
        {
            DisplayMDIView<BriviRen.Pharmacy.Reminder.AddReminderViewModel>(LanguageKeys.PharmacyAddReminder_Title);
        }

        public void OpenReminderList()
        {
            DisplayMDIView<BriviRen.Pharmacy.Reminder.ReminderListViewModel>(LanguageKeys.PharmacyReminderList_Title);
        }
    }
}
