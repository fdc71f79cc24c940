/*
 * Shell menu handlers for promotions. The promotion list opens through OpenGenericItem with a
 * factory for DisplayPromotionModel, and the promotion-campaign entry calls that same handler, so
 * both menu entries lead to one screen.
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
using Caliburn.Micro;
using Microsoft.Win32;
using BriviRen.ServicesInterface.MDITab;
using BriviRen.ServicesInterface;
using BriviRen.Language;
using BriviRen.ServicesInterface.Report;
using BriviRen.ServicesInterface.Promotion;
using BriviRen.Promotion.Views;
using BriviRen.ServicesInterface.Procurement;
using MivoLix.Views.Sale;
using BriviRen.Framework;
using BriviRen.UserCtrls.DialogHelper;
using BriviRen.Cache;
using BriviRen.Services;
using BriviRen.Services.LocalService;
using BriviRen.WSProxy.WcfSaleService;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;
using Microsoft.Practices.EnterpriseLibrary.Logging;

namespace MivoLix.Views
{
    /// <summary>
    /// The shell's menu handlers that open the promotion list, DisplayPromotionModel, which
    /// BriviRen.Promotion/src/MivoLix/Views holds.
    /// </summary>
    public partial class MainWindowModel
    {
		#region Promotion
		/// <summary>
		/// The model is passed as a factory lambda, with 0 as the second argument, so construction
		/// is left to OpenGenericItem rather than done here.
		/// </summary>
		public void Open_PromotionList()
		{
			OpenGenericItem(LanguageKeys.DISPLAY_PROMOTION, 0, () => new DisplayPromotionModel());
		}
		#endregion

        #region Promotion Campaign
		/// <summary>
		/// Delegates to Open_PromotionList, so any change there also changes what this menu entry
		/// opens.
		/// </summary>
		public void Open_DisplayPromotionCampaign()
		{
            Open_PromotionList();
		}
		#endregion
    }
}
