/*
 * Menu commands of the main window model open feature tabs through OpenGenericItem, either with a
 * service interface as type argument and a tab key, or with a view name and a title key. The
 * promotion and CRM entries read the terminal channel from the framework config and open a
 * separate view when it is "P". The window region exposes four bound properties that raise change
 * notification, so full-screen mode can hide the chrome. MainFullScreen and ShowVirtualKeyBoard
 * are toggles whose state lives in private fields that persist between calls, so each call flips
 * what the previous one did.
 */
using System;
using System.Linq;
using System.ComponentModel.Composition;
using Caliburn.Micro;
using System.Diagnostics;
using Microsoft.Win32;
using BriviRen.ServicesInterface.MDITab;
using BriviRen.ServicesInterface;
using BriviRen.Language;
using BriviRen.ServicesInterface.Report;
using BriviRen.ServicesInterface.Promotion;
using BriviRen.ServicesInterface.Procurement;
using System.IO.Compression;
using System.Windows;
using System.Windows.Data;
using BriviRen.Framework;
using BriviRen.UserCtrls.DialogHelper;
using System.Xml.XPath;

namespace MivoLix.Views
{
	public partial class MainWindowModel
	{
		#region Procurement Function
		public void Open_AddReplenishmentProgram()
		{
			// Keys here are string literals, while the planning entries below pass LanguageKeys
			// constants; the type argument selects the service interface for the tab.
			this.OpenGenericItem<IReplenishmentProgram>("ReplenishmentProgram_A");
		}

		public void Open_ReplenishmentProgramList()
		{
			this.OpenGenericItem<IReplenishmentProgramList>("ReplenishmentProgram_L");
		}

		public void Open_ReplenishmentVarianceList()
		{
			this.OpenGenericItem<IReplenishmentVarianceList>("Replenishment_L");
		}

		public void Open_AddPurchasingRequest()
		{
			this.OpenGenericItem<IPurchasingRequest>("PurchasingRequest_A");
		}

		public void Open_PurchasingRequestList()
		{
			this.OpenGenericItem<IPurchasingRequestList>("PurchasingRequest_L");
		}
		#endregion

		#region Master Data

		#region Price

		public void Open_PurchasingPlanningList()
		{
			this.OpenGenericItem<IPurchasingPlanningList>(LanguageKeys.PurchasingPlanning_L);
		}

		public void Open_AddNewPurchasingPlanning()
		{
			OpenGenericItem<IPurchasingPlanning>(LanguageKeys.PurchasingPlanning_V);
		}

		public void Open_PPProductResultList()
		{
		}

		public void Open_PPProductList()
		{
		}

		#endregion

		#region Item

		/// <summary>
		/// Promotion campaigns are shown in the promotion list.
		/// </summary>
		public void Open_ShowPromotionCampaign()
		{
			Open_PromotionList();
		}

		public void Open_AddCartPromotion()
		{
			// Terminals whose configured channel is "P" open the pharmacy promotion view by name
			// and return early. Every other channel falls through to the IPromotionView tab.
			if (BriviRen.Framework.Config.GetInstance.Terminal.Channel == "P")
			{
				OpenGenericItem("Pharmacy_Promotion_View", LanguageKeys.PROMOTION);
				return;
			}


			// Unlike the other generic calls, this one takes its title from
			// Common.LanguageResource and passes an extra argument of 0.
			this.OpenGenericItem<IPromotionView>(Common.LanguageResource.PROMOTION, 0);
		}
		#endregion

		#region Special Promotion
		public void Open_AddSpecialPromotion()
		{
			OpenGenericItem("Promotion_Special_View", "PRO_SPC_001");
		}

		public void Open_ListSpecialPromotion()
		{
			OpenGenericItem("Promotion_Special_List", "PRO_SPC_004");
		}
		#endregion

		#region CRM
		public void Open_AddCRM()
		{
			// Same channel split as Open_AddCartPromotion: "P" opens the pharmacy CRM view, and
			// any other channel opens the general CRM promotion view. Both use the same title key.
			if (BriviRen.Framework.Config.GetInstance.Terminal.Channel == "P")
			{
				OpenGenericItem("CRM_Pharmacy_Promotion_View", LanguageKeys.CRM_PROMOTION);
				return;
			}
			OpenGenericItem("CRM_PROMOTION", LanguageKeys.CRM_PROMOTION);
		}
		public void Open_DisplayCRM()
		{
			OpenGenericItem("CRM_S1_004", LanguageKeys.DISPLAY_CRM_PROMOTION);
		}

		#endregion

		#endregion

		#region report
		
		/// <summary>
		/// Open the report interactive tab.
		/// </summary>
		public void Open_InteractiveReport()
		{
			this.OpenGenericItem<IInteractiveReport>("INTERACTIVE");
		}

		/// <summary>
		/// Open the analyzer report tab.
		/// </summary>
		public void Open_AnalyzerReport()
		{
			this.OpenGenericItem<IAnalyzerReport>("ANALYZER");
		}

		#endregion

		#region Reminder

		public void Open_POItemList()
		{
		}

		public void Open_PurchaseOrder()
		{
			DialogHelper.ShowMessage("This function comment by jdoe");
		}
		#endregion


		#region Admin
		public void Change_Password()
		{
			// The warning built from the MSG_CHANGE_PASSWORD resource is issued before the
			// change-password dialog model is handed to the window manager.
			BriviRen.UserCtrls.DialogHelper.DialogHelper.ShowWarningMessage(LanguageManager.GetResource(LanguageKeys.MSG_CHANGE_PASSWORD));
			m_wndManager.ShowDialog(new ChangePassword_DlgModel());
		}
		#endregion


		#region Window

		#region DataBinding

		/// <summary>
		/// Each setter raises NotifyOfPropertyChange even when the new value equals the old one, so
		/// bound controls refresh on every assignment.
		/// </summary>
		public WindowStyle MainWinDowStyle
		{
			get
			{
				return _MainWinDownStyle;
			}
			set
			{
				_MainWinDownStyle = value;
				NotifyOfPropertyChange(() => MainWinDowStyle);
			}
		}
		public Visibility MainTabControl
		{
			get
			{
				return _MainTabControl;
			}
			set
			{
				_MainTabControl = value;
				NotifyOfPropertyChange(() => MainTabControl);
			}
		}
		public Visibility TopControl
		{
			get
			{
				return _TopConTrol;
			}
			set
			{
				_TopConTrol = value;
				NotifyOfPropertyChange(() => TopControl);
			}
		}
		public Visibility BottomControl
		{
			get
			{
				return _BottomControl;
			}
			set
			{
				_BottomControl = value;
				NotifyOfPropertyChange(() => BottomControl);
			}
		}
		#endregion

		public void FullScreen()
		{
			// Collapses the top and bottom bars and the tab control, and removes the window
			// border; UnFullScreen restores exactly these four values.
			TopControl = Visibility.Collapsed;
			BottomControl = Visibility.Collapsed;
			MainTabControl = Visibility.Collapsed;
			MainWinDowStyle = WindowStyle.None;
		}
		public void UnFullScreen()
		{
			TopControl = Visibility.Visible;
			BottomControl = Visibility.Visible;
			MainTabControl = Visibility.Visible;
			MainWinDowStyle = WindowStyle.SingleBorderWindow;
		}
		public void MainFullScreen()
		{
			// A true flag means the window is currently full screen. With the flag false, the call
			// enters full screen and sets it true; the next call restores the window and clears
			// it.
			if (_checkFullScreen == true)
			{
				UnFullScreen();
				_checkFullScreen = false;
			}
			else
			{
				FullScreen();
				_checkFullScreen = true;
			}

		}
		public void ShowVirtualKeyBoard()
		{
			// The flag is inverted relative to the keyboard: true means the next call shows the
			// shared keyboard instance, and false means it hides it.
			if (_MainKeyBoard == true)
			{
				VirtualKeyboard_Dlg.MainKeyBoard.Show();
				_MainKeyBoard = false;
			}
			else
			{
				VirtualKeyboard_Dlg.MainKeyBoard.Hide();
				_MainKeyBoard = true;
			}
		}
		#endregion

		#region Private Function

		/// <summary>
		/// Open the Expire Date Dialog
		/// </summary>
		/// <param name="p_Subcriber">the subcriber</param>
		public void Open_ExpireDate(object p_Subcriber)
		{
			// The argument is cast with as, so any object that is not a Screen reaches ShowDialog
			// as null.
			m_wndManager.ShowDialog(p_Subcriber as Screen);
		}

		#endregion
	}
}
