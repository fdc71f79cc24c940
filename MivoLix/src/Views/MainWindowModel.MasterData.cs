/*
 * Menu handlers of the shell for master data, user roles, membership levels, the location
 * hierarchy, staff, goals and sales targets, terminals, configuration dialogs, code mappings and
 * pending tasks. Most handlers call DisplayMDIView with a view-model type as the generic argument
 * and a title key, which is either a string literal or a LanguageKeys constant. Open_AddStaff goes
 * through OpenGenericItem with a screen constant instead, and the boost and daily-report
 * configurations are built here and handed to m_wndManager.ShowDialog rather than opened as tabs.
 * Apart from Open_MaterialCodeMapping, which also sets ToolbarVisibility, the handlers read and
 * write no shared state themselves.
 */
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
using System.Collections.Generic;
using System.Windows.Forms;
using System.Timers;
using System.Data.SqlClient;
using System.Linq.Expressions;
using Caliburn.Micro;
using Microsoft.Win32;
using BriviRen.ServicesInterface.MDITab;
using BriviRen.ServicesInterface;
using BriviRen.Language;
using BriviRen.ServicesInterface.Report;
using BriviRen.ServicesInterface.Promotion;
using BriviRen.Promotion.Views;
using BriviRen.ServicesInterface.Procurement;
using MivoLix.Views.MasterData.Payment;
using MivoLix.Views.Sale;
using BriviRen.Framework;
using BriviRen.UserCtrls.DialogHelper;
using BriviRen.Cache;
using BriviRen.Services;
using BriviRen.Services.LocalService;
using BriviRen.WSProxy.WcfSaleService;
using MivoLix.Views.Monitoring;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;
using Microsoft.Practices.EnterpriseLibrary.Logging;
using MivoLix.Views.MasterData.Membership;

namespace MivoLix.Views
{
    /// <summary>
    /// The shell's menu handlers that open the screens of master data, staff, locations, goals,
    /// monitoring and pending tasks.
    /// </summary>
    public partial class MainWindowModel
    {
		/// <summary>
		/// These first handlers pass their title keys as literal strings, unlike the LanguageKeys
		/// constants used further down, so renaming such a resource means editing the literal here
		/// as well.
		/// </summary>
		public void Open_AddLocation()
		{
			this.DisplayMDIView<AddLocationViewModel>("AddLocationTitle");
		}

		public void Open_LocationList()
		{
			this.DisplayMDIView<LocationListViewModel>("LocationList");
		}

		public void Open_AddStoreArea()
		{
			this.DisplayMDIView<AddStoreAreaViewModel>("AddStoreAreaTitle");
		}

		public void Open_StoreAreaList()
		{
			this.DisplayMDIView<StoreAreaListViewModel>("StoreAreaList");
		}

		public void Open_AddPaymentType()
		{
			this.DisplayMDIView<AddPaymentTypeViewModel>("AddPaymentType");
		}

		public void Open_PaymentTypesList()
		{
			this.DisplayMDIView<PaymentTypesListViewModel>("PaymentTypeList");
		}

		public void Open_AddCardType()
		{
			this.DisplayMDIView<AddCardTypeViewModel>("AddCardType");
		}

		public void Open_CardTypeList()
		{
			this.DisplayMDIView<CardTypeListViewModel>("CardTypeList");
		}

        /// <summary>
        /// The user-role screens are reached through the Views.MasterData.User namespace, and each
        /// of add, edit and display has its own view-model type and title constant.
        /// </summary>
        public void Open_AddUserRole()
        {
            DisplayMDIView<Views.MasterData.User.AddUserRole_ViewModel>(LanguageKeys.AddUserRole_Title);
        }

        public void Open_EditUserRole()
        {
            DisplayMDIView<Views.MasterData.User.EditUserRole_ViewModel>(LanguageKeys.EditUserRole_Title);
        }

        public void Open_DisplayUserRole()
        {
            DisplayMDIView<Views.MasterData.User.DisplayUserRole_ViewModel>(LanguageKeys.DisplayUserRole_Title);
        }

        /// <summary>
        /// Function add new membership level
        /// </summary>
        public void Open_AddMembershipLevel()
        {
            // Clear is called on what DisplayMDIView returns, so the add screen is reset every
            // time this menu entry is chosen; the edit and list handlers for membership levels do
            // no such reset.
            DisplayMDIView<Views.MasterData.Membership.AddMembershipLevel_ViewModel>(LanguageKeys.AddLoyaltyLevelTitle).Clear();
        }

        public void Open_EditMembershipLevel()
        {
            DisplayMDIView<Views.MasterData.Membership.EditMembershipLevel_ViewModel>(LanguageKeys.EditLoyaltyLevelTitle);
        }

        /// <summary>
        /// Function display the membership level list
        /// </summary>
        public void Open_DisplayMembershipLevel()
        {
            DisplayMDIView<Views.MasterData.Membership.DisplayMembershipLevel_ViewModel>(LanguageKeys.LoyaltyLevelListTitle);
        }

        /// <summary>
        /// The location hierarchy follows one pattern for each of its five levels (country,
        /// province, district, ward, street): a Create view model for the add entry and a Display
        /// view model for the list entry, each with its own LanguageKeys title.
        /// </summary>
        public void Open_AddCountry()
        {
            DisplayMDIView<Views.Location.CountryCreateViewModel>(LanguageKeys.AddCountry);
        }

        public void Open_CountriesList()
        {
            DisplayMDIView<Views.Location.CountryDisplayViewModel>(LanguageKeys.CountriesList);
        }

        public void Open_AddProvince()
        {
            DisplayMDIView<Views.Location.ProvinceCreateViewModel>(LanguageKeys.AddProvince);
        }

        public void Open_ProvincesList()
        {
            DisplayMDIView<Views.Location.ProvinceDisplayViewModel>(LanguageKeys.ProvincesList);
        }

        public void Open_AddDistrict()
        {
            DisplayMDIView<Views.Location.DistrictCreateViewModel>(LanguageKeys.AddDistrict);
        }

        public void Open_DistrictsList()
        {
            DisplayMDIView<Views.Location.DistrictDisplayViewModel>(LanguageKeys.DistrictsList);
        }

        public void Open_AddWard()
        {
            DisplayMDIView<Views.Location.WardCreateViewModel>(LanguageKeys.AddWard);
        }

        public void Open_WardsList()
        {
            DisplayMDIView<Views.Location.WardDisplayViewModel>(LanguageKeys.WardsList);
        }

        public void Open_AddStreet()
        {
            DisplayMDIView<Views.Location.StreetCreateViewModel>(LanguageKeys.AddStreet);
        }

        public void Open_StreetsList()
        {
            DisplayMDIView<Views.Location.StreetDisplayViewModel>(LanguageKeys.StreetsList);
        }

        /// <summary>
        /// Unlike the other staff handler, adding staff goes through OpenGenericItem with the
        /// Constants.STAFF_VIEW_SCREEN identifier instead of a view-model type.
        /// </summary>
        public void Open_AddStaff()
        {
            OpenGenericItem(Constants.STAFF_VIEW_SCREEN, LanguageKeys.AddStaff);
        }

        /// <summary>
        /// The same GoalMetric_ViewModel type is opened by Open_AddMetric; the two entries differ
        /// only in the title key they pass.
        /// </summary>
        public void Open_GoalMetric()
        {
            DisplayMDIView<GoalMetric_ViewModel>(LanguageKeys.GoalMetric_Title);
        }

        public void Open_Goal()
        {
            DisplayMDIView<SalesTarget_ViewModel>(LanguageKeys.SalesTarget_Title);
        }

        /// <summary>
        /// Every channel gets this program's sales-target list: the pharmacy version's own list
        /// (BriviRen.Pharmacy.SalesTarget) is of another version of the product and is not built.
        /// </summary>
        public void Open_SalesTargetList()
        {
            DisplayMDIView<SalesTargetList_ViewModel>(LanguageKeys.SalesTargetList_Title);
        }

        public void Open_EditSalesTarget()
        {
            DisplayMDIView<EditSalesTarget_ViewModel>(LanguageKeys.SalesTargetEdit_Title);
        }

        /// <summary>
        /// Displaying staff uses DisplayMDIView with a view-model type, while adding staff uses
        /// OpenGenericItem, so the two staff entries take different opening paths.
        /// </summary>
        public void Open_DisplayStaff()
        {
            DisplayMDIView<DisplayStaff_ViewModel>(LanguageKeys.DisplayStaff_Title);
        }

        /// <summary>
        /// Common data again uses literal title keys rather than LanguageKeys constants.
        /// </summary>
        public void Open_AddCommon()
        {
            DisplayMDIView<AddCommonDataViewModel>("AddCommonData");
        }

        public void Open_DisplayCommon()
        {
            DisplayMDIView<CommonDataListViewModel>("CommonDataList");
        }

        /// <summary>
        /// Every channel gets the terminal list: the pharmacy version's mobile device list
        /// (BriviRen.Pharmacy.MobileDevice) is of another version of the product and is not built.
        /// </summary>
        public void Open_TerminalList()
        {
            DisplayMDIView<DisplayTerminalListViewModel>(LanguageKeys.TerminalList);
        }

        /// <summary>
        /// A new configuration model is built on each call and passed to m_wndManager.ShowDialog,
        /// so it is not opened as a tab and carries no state over from an earlier opening.
        /// </summary>
        public void Open_BoostConfig()
        {
            MivoLix.Views.Boost.BoostConfigViewModel model = new MivoLix.Views.Boost.BoostConfigViewModel();
            m_wndManager.ShowDialog(model);
        }

        /// <summary>
        /// Built and shown the same way as the boost configuration, with a fresh model on every
        /// call.
        /// </summary>
        public void Open_DailyReportConfig()
        {
            Master_Data.DailyReportConfigViewModel model = new Master_Data.DailyReportConfigViewModel();
            m_wndManager.ShowDialog(model);
        }

        /// <summary>
        /// These mapping and approval screens live under Views.Master_Data, a namespace separate
        /// from the Views.MasterData used by the role and membership handlers.
        /// </summary>
        public void Open_ProductHierarchyMappingFile()
        {
            DisplayMDIView<Views.Master_Data.ProductHierarchyMappingFile.ProductHierarchyMappingFileViewModel>(LanguageKeys.ProductHierarchyMappingFileTitle);
        }

        public void Open_ApprovalList()
        {
            DisplayMDIView<Views.Master_Data.ApprovalList.ApprovalListViewModel>(LanguageKeys.ApprovalList);
        }

        public void Open_ElredexCodeConversion()
        {
            DisplayMDIView<Views.Master_Data.ElredexCodeConversion.ElredexCodeConversionViewModel>(LanguageKeys.ElredexCodeConversionTitle);
        }

        public void Open_CounterMapping()
        {
            DisplayMDIView<Views.Master_Data.CounterMapping.CounterMappingViewModel>(LanguageKeys.CounterMappingTitle);
        }

        public void Open_CounterBrand()
        {
            DisplayMDIView<Views.Master_Data.CounterBrand.CounterBrandViewModel>(LanguageKeys.CounterBrandTitle);
        }

        /// <summary>
        /// Shares its view-model type with Open_GoalMetric; only the title key differs.
        /// </summary>
        public void Open_AddMetric()
        {
            DisplayMDIView<GoalMetric_ViewModel>(LanguageKeys.AddMetric);
        }

        public void Open_MetricList()
        {
            DisplayMDIView<GoalMetricList_ViewModel>(LanguageKeys.MetricList);
        }

        /// <summary>
        /// The pending-task list passes a literal title key.
        /// </summary>
        public void Open_PendingTaskList()
        {
            DisplayMDIView<Views.PendingTask.PendingTaskViewModel>("PendingTaskList");
        }

        /// <summary>
        /// The title key here is a path-like literal string rather than a LanguageKeys constant.
        /// </summary>
        public void Open_MaterialCodeMapping()
        {
            this.DisplayMDIView<MivoLix.Views.Master_Data.MaterialCodeMapping.MaterialCodeMappingViewModel>("MaterialCodeMapping/Window_title");
            // ToolbarVisibility is collapsed only after the screen has been opened, and nothing in
            // this handler sets it back to visible.
            ToolbarVisibility = System.Windows.Visibility.Collapsed;
        }
    }
}
