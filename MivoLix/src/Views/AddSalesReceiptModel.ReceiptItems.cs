/*
 * Manages the item lines of a point-of-sale receipt screen and the checks made before payment.
 * AddItemsSource uses SearchItem to find an existing line for a scanned item; in merge mode it
 * bumps that line's quantity instead of inserting a new one. MergeItemSource groups ItemsSource by
 * SKU and hands each duplicated group to the recursive MergeSimilarItem. Clear_Receipt resets the
 * receipt's shared state, collections and cache entries. Open_PaymentDlg runs validation, then
 * ShowConfirmPromotionApplied, and either applies the bill promotion before opening payment or
 * resets it and opens payment directly.
 */
using AutomaticUpdaterWPF;
using Caliburn.Micro;
using DevExpress.Xpf.Grid;
using dragonz.actb.provider;
using BriviRen.Cache.MemCache;
using BriviRen.Common.PoS;
using BriviRen.DBEntity;
using BriviRen.Framework;
using BriviRen.Report;
using BriviRen.Security;
using BriviRen.Services;
using BriviRen.Services.LocalService;
using BriviRen.Services.LocalService.Models;
using BriviRen.Services.SaleServices;
using BriviRen.ServicesInterface.Promotion;
using BriviRen.UserCtrls;
using BriviRen.UserCtrls.DialogHelper;
using MivoLix.Models.Sales;
using MivoLix.Views.Common;
using MivoLix.Views.Sale.Objects;
using MivoLix.Views.Sale.PoS;
using Microsoft.Practices.EnterpriseLibrary.Logging;
using SpreadsheetGear;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Linq;
using System.Linq.Expressions;
using System.Windows;
using System.Windows.Data;

namespace MivoLix.Views
{
	public partial class AddSalesReceiptModel : BriviRen.ServicesInterface.MDITab.MDITabViewBase<ISSMSaleService>, ISaleModel, IHandle<object>
	{
		#region Private Method

		/// <summary>
		/// ClearAll also wipes the promotion cache keys, the whole cache, the confirmed and
		/// applied-per-item promotion data and DoNotAppliedEarningPoint. holdCustomerInfo keeps the
		/// customer helper, point totals, membership level and CustomerType, so the next receipt
		/// can continue for the same customer.
		/// </summary>
		private void Clear_Receipt(bool ClearAll, bool holdCustomerInfo = false)
		{
			var cache = IoC.Get<ICache>();
			if (ClearAll)
			{
				// Removing "Promotion__Check_Pay" lets CheckPayPromotion ask about promotions
				// again on the next receipt.
				cache.Clear("Promotion__Check_F12");
				cache.Clear("Promotion__Check_Pay");
				cache.Clear("promotion_runtime__suffix");
				cache.ClearAll();
				ListPromotionConfirm.Clear();
				// Clear Dictionary of each item
				dictPromotionApply.Clear();

				DoNotAppliedEarningPoint = false;
			}

			// Handlers are detached before ItemsSource.Clear below, so lines removed from the
			// receipt stop raising SelectedItem_PropertyChanged on this model.
			foreach (var item in ItemsSource)
			{
				item.CustomPropertyChanged -= SelectedItem_PropertyChanged;
			}

			ReferrelByCustomerID = null;
			ListEarningPointFormular = new Dictionary<string, string>();
			PromotionOrderSubTotalCollection.Clear();
			PromotionOrderSubTotalOriginCollection.Clear();
			PromotionFriendGetFriendCollection.Clear();
			EarningAppliedMethod = new Dictionary<int, EarningpointMethod>();
			EarningPointValue = new Dictionary<int, decimal>();
			ReferalValue = 0;
			IsReferralCondition = false;
			EarningPointMinus.Clear();
			AllowMinusEarningPoint.Clear();
			ImageFormat = "normal";
			ImagePromoFormat = "normal";
			IsBonusApplied = false;
			ItemsSource.Clear();
			SalesmanCode = "";
			SelectedSalesman = null;
			SalesmanName = "";
			Note = "";
			PreviousMembershipLevel = string.Empty;
			defaultBASelected = "";
			ItemCode = "";
			EnableRunRule = true;
			AutoApplyReasonCode = string.Empty;
			BillInfo.ResetBill();
			AlertHelperObj = null;
			if (!holdCustomerInfo)
			{
				CustomerHelperObj = new CustomerHelper();
				_customerPointTotal = 0; _customerPointUsed = 0; customerMembershipLevelInfo = new CUSTOMER_MEMBERSHIP_LEVEL(); _customer_memberShip = ""; CustomerType = 0;
			}
			CanDistributeReward = false;
			ListPromotionApplied.Clear();
			ListStringForAlert.Clear();

			isCloneReceipt = false;
			isCloneInDay = false;
			receiptVO = null;
			if (PaymentList != null) PaymentList.Clear();
			if (VoucherList != null) VoucherList.Clear();
			if (PaymentItems != null) PaymentItems.Clear();

			// This key is cleared on every reset, unlike the promotion keys above, which are
			// cleared only when ClearAll is set.
			cache.Clear("manual__voucher__suffix");
			extraInfoModel = new SRExtraInfoModel();

			newJoinLoyalty = false;

			// Raised explicitly because several values were reset through backing fields (for
			// example _customerPointTotal) or are computed from collections cleared above.
			NotifyOfPropertyChange(() => Note);
			NotifyOfPropertyChange(() => SalesmanCode);
			NotifyOfPropertyChange(() => SelectedSalesman);
			NotifyOfPropertyChange(() => SalesmanName);
			NotifyOfPropertyChange(() => CustomerID);
			NotifyOfPropertyChange(() => CustomerName);
			NotifyOfPropertyChange(() => CustomerPhone);
			NotifyOfPropertyChange(() => SubTotal);
			NotifyOfPropertyChange(() => Total);
			NotifyOfPropertyChange(() => TotalUnit);
			NotifyOfPropertyChange(() => DiscountAmount);
			NotifyOfPropertyChange(() => CanOpenEditCustomer);
			NotifyOfPropertyChange(() => ItemCode);
			NotifyOfPropertyChange(() => CustomerPointTotal);
			NotifyOfPropertyChange(() => CustomerPointUse);
			NotifyOfPropertyChange(() => CustomerPointRemain);
			NotifyOfPropertyChange(() => CustomerType);
			NotifyOfPropertyChange(() => CanRunPromotionManual);
			NotifyOfPropertyChange(() => CanViewPromotion);
			NotifyOfPropertyChange(() => CanViewReward);
			NotifyOfPropertyChange(() => CanHoldReceipt);
			NotifyOfPropertyChange(() => ListPromotionApplied);
			NotifyOfPropertyChange(() => CustomerMembership);
            NotifyOfPropertyChange(() => CustomerBarcode);
        }

        /// <summary>
        /// Delete, change-price and bill-discount need a selected line. Return needs a selected
        /// line with positive quantity. Clear and hold need at least one line. Show-receipt is
        /// always allowed, and any other action yields false.
        /// </summary>
        private bool CanItemAction(ItemAction action)
		{
			bool result = false;
			switch (action)
			{
				case ItemAction.Action_Delete_Item:
				case ItemAction.Action_Change_Price_Item:
				case ItemAction.Action_Bill_Discount:
					result = SelectedItem != null;
					break;

				case ItemAction.Action_Show_Receipt:
					result = true;
					break;
				case ItemAction.Action_Return_Item:
					result = (SelectedItem != null && SelectedItem.Quantity > 0);
					break;
				case ItemAction.Action_Clear_Receipt:
				case ItemAction.Action_Hold_Receipt:
					result = (ItemsSource != null && 0 < ItemsSource.Count);
					break;
			}
			return result;
		}

		/// <summary>
		/// obj must be the AddSalesReceipt view; m_View is kept for later focus handling and grid
		/// access.
		/// </summary>
		public void Loaded(object obj)
		{
			RefreshLstSKU();
			NotifyPropertyChanged("LstSKU");
			m_View = obj as AddSalesReceipt;

			//When activated, set focus to the search text box
			Activated += AddSalesReceiptModel_Activated;

			// These two grid columns stay editable only for users authorized for A_Discnt_Item.
			m_View.m_datagrid.Columns[5].IsReadOnly = !securityService.Authorize(ListOperationName_New.A_Discnt_Item);
			m_View.m_datagrid.Columns[6].IsReadOnly = !securityService.Authorize(ListOperationName_New.A_Discnt_Item);

		}

		/// <summary>
		/// Puts the cursor back in the search box each time the tab is activated, so scanning can
		/// resume immediately.
		/// </summary>
		private void AddSalesReceiptModel_Activated(object sender, ActivationEventArgs e)
		{
			m_View.txtSearchID.Focus();
		}

		/// <summary>
		/// For "ItemsSource", every line's Sequence is rewritten from 1 upwards in current list
		/// order. Because AddItemsSource inserts at index 0, the newest line gets 1; for three
		/// lines the sequences become 1, 2, 3.
		/// </summary>
		private void NotifyPropertyChanged(String p_strPropertyName)
		{
			//Update Auto-increment SR item.Sequence when Add PC item and SKU item
			if ("ItemsSource" == p_strPropertyName && null != ItemsSource)
			{
				int increaseIdx = 0;
				foreach (ItemWrapper item in ItemsSource)
				{
					item.Sequence = ++increaseIdx;
				}
			}

			NotifyOfPropertyChange(p_strPropertyName);
		}

		/// <summary>
		/// Runs only in merge mode with a non-empty list. The rebuilt list holds single-line SKUs
		/// first, in group order, followed by the merged lines of each duplicated SKU. UpdateNumber
		/// and the notifications then refresh the grid.
		/// </summary>
		public void MergeItemSource()
		{
			if (ItemsSource != null && ItemsSource.Count > 0 && isMergeBillItem)
			{
				BindableCollection<ItemWrapper> copy = new BindableCollection<ItemWrapper>();

				var group = ItemsSource.GroupBy(x => x.SKU);

				// If no SKU appears on more than one line, ItemsSource is left untouched.
				if (group.Where(x => x.Count() > 1).Count() == 0)
				{
					return;
				}

				// Lines whose SKU is unique are copied as they are; only groups with two or more
				// lines go through MergeSimilarItem.
				copy.AddRange(group.Where(x => x.Count() == 1).Select(y => y.FirstOrDefault()));

				foreach (var item in group.Where(x => x.Count() > 1).Select(y => y))
				{
					List<ItemWrapper> result = new List<ItemWrapper>();
					MergeSimilarItem(item.ToList(), result);
					copy.AddRange(result);
				}

				ItemsSource.Clear();
				ItemsSource.AddRange(copy);
				ItemsSource.OrderBy(x => x.Sequence);
				UpdateNumber();
				NotifyOfPropertyChange(() => ItemsSource);
				NotifyAll();
			}
		}


		/// <summary>
		/// Take 1 ItemWrapper and compare to all other item with same SKU, if available, merge 2 ItemWrapper to 1.
		/// source is a list of ItemWrapper with same SKU
		/// </summary>
		/// <param name="source"></param>
		private void MergeSimilarItem(List<ItemWrapper> source, List<ItemWrapper> result)
		{
			// source must be non-empty. The first line becomes cur and absorbs every later line
			// with the same Store and Note, provided that either both have no promotions and equal
			// DiscountPrice, or both have promotion lists of equal size where each code in cur's
			// list appears in the other's. Absorbed quantities are added to cur and those lines
			// are removed. The method then recurses on the leftovers. Example: A (qty 1, price
			// 10), B (qty 2, price 10), C (qty 1, price 8) gives A with qty 3; the recursion on
			// [C] then yields result [A, C].
			ItemWrapper cur = source[0];
			source.RemoveAt(0);

			for (int i = 0; i < source.Count; i++)
			{
				ItemWrapper iw = source[i];
				if (string.Equals(cur.Store, iw.Store) && string.Equals(cur.Note, iw.Note))
				{
					if (cur.ItemPromotions == null || cur.ItemPromotions.Count == 0)
					{
						if (iw.ItemPromotions == null || iw.ItemPromotions.Count == 0)
						{
							if (cur.DiscountPrice != iw.DiscountPrice)
							{
								// A different discount price keeps the lines separate; the loop
								// moves on to the next candidate.
								continue;
							}
							cur.Quantity += iw.Quantity;
							source.RemoveAt(i);
							// Stepping i back compensates for RemoveAt, so the line shifted into
							// this index is not skipped.
							--i;
							continue;
						}
					}

					if (cur.ItemPromotions != null && iw.ItemPromotions != null && cur.ItemPromotions.Count == iw.ItemPromotions.Count)
					{
						int n = cur.ItemPromotions.Count;

						// Counts cur's promotions whose code occurs somewhere in iw's list; with
						// equal list sizes, n == ptrn means each of cur's codes was found.
						var ptrn = cur.ItemPromotions.Where(x => (iw.ItemPromotions.Where(y => x.PromotionCode.Equals(y.PromotionCode)).Count()) != 0).Count();

						if (n == ptrn)
						{
							cur.Quantity += iw.Quantity;
							source.RemoveAt(i);
							--i;
						}
					}
				}
			}

			result.Add(cur);
			if (source.Count == 0)
			{
				return;
			}

			MergeSimilarItem(source, result);
		}

		#endregion

		#region PUBLIC METHODS
		/// <summary>
		/// Search item in collection
		/// </summary>
		/// <param name="item"></param>
		/// <param name="p_SearchItemCondition"></param>
		/// <returns></returns>
		private ObservableCollection<ItemWrapper> SearchItem(ItemWrapper item, MainWindowModel.SearchItemCondition p_SearchItemCondition)
		{
			string SKU = string.Empty;
			ObservableCollection<ItemWrapper> result = null;
			try
			{
				SKU = PoSHelper.GetCodeFromMeargedValue(item.SKU);

				result = new ObservableCollection<ItemWrapper>();

				switch (p_SearchItemCondition)
				{
					case MainWindowModel.SearchItemCondition.Search_All:
						foreach (ItemWrapper iw in ItemsSource)
						{
							// Search_All ignores quantity and store, so return lines and lines
							// from other stores are included.
							if (string.Equals(iw.SKU, SKU, StringComparison.CurrentCultureIgnoreCase) && !iw.hasPromotion)
							{
								result.Add(iw);
							}
						}
						break;
					case MainWindowModel.SearchItemCondition.Search_Normal_Item:
						foreach (ItemWrapper iw in ItemsSource)
						{
							// Normal search also requires the same Store as the scanned item, so
							// the same SKU from another store becomes a separate line.
							if (string.Equals(iw.SKU, SKU, StringComparison.CurrentCultureIgnoreCase) && iw.Quantity > 0 && !iw.hasPromotion && string.Equals(iw.Store, item.Store))
							{
								result.Add(iw);
								break;
							}
						}
						break;
					case MainWindowModel.SearchItemCondition.Search_Return_Item:
						foreach (ItemWrapper iw in ItemsSource)
						{
							if (string.Equals(iw.SKU, SKU, StringComparison.CurrentCultureIgnoreCase) && iw.Quantity <= 0)
							{
								result.Add(iw);
								break;
							}
						}
						break;
					case MainWindowModel.SearchItemCondition.Search_Promotion_Item:
						foreach (ItemWrapper iw in ItemsSource)
						{
							if (string.Equals(iw.SKU, SKU, StringComparison.CurrentCultureIgnoreCase) && iw.Quantity > 0 && iw.hasPromotion)
							{
								result.Add(iw);
								break;
							}
						}
						break;
				}
			}
			catch (Exception ex)
			{
				logWriter.Write(string.Format("[POS] Exception while executing DoSearch({0},{1}), ex = [{2}]", SKU, p_SearchItemCondition, ex.ToString()), "General", 3);
			}

			return result;
		}



		/// <summary>
		/// Add new item to list scanned item
		/// </summary>
		/// <param name="item"></param>
		/// <returns></returns>
		public ItemWrapper AddItemsSource(ItemWrapper item, MainWindowModel.SearchItemCondition Search_Condition)
		{

			// A null item is logged and null is returned. In merge mode a matching line is updated
			// and moved to the top instead of adding a new line. If the match is blocked by the
			// 9999 cap or by the stock check, the item is not inserted at all and null is
			// returned.
			ItemWrapper added_item = null;
			bool isAddToList = false;

			if (item == null)
			{
				logWriter.Write("[POS] Cannot add null item in item list", "General", 1);
				return null;
			}

			//Merge Bill Item.
			if (isMergeBillItem)
			{
				//Check if item is same promotion or same normal ?
				var popupItem = SearchItem(item, Search_Condition);

                if (popupItem != null && popupItem.Count >= 1)
				{
					// A return scan lowers the matched line's quantity by one; every other
					// condition raises it by one. For example, qty 3 becomes 4 on a normal scan,
					// and qty -2 becomes -3 on a return scan.
					int increaseItemQuantity = MainWindowModel.SearchItemCondition.Search_Return_Item == Search_Condition ? -1 : 1;
					// Updates that would take the quantity above 9999 are dropped, though the item
					// still counts as handled.
					if ((popupItem[0].Quantity + increaseItemQuantity) <= 9999)
					{
						decimal quantity = popupItem[0].Quantity + increaseItemQuantity;
						bool resultDlg = false;
						bool isOutOfQty = false;
						bool isResult = false;
						// The stock check skips promotion lines and service or gift items, so
						// those can exceed AvailableQty freely.
						if (quantity > popupItem[0].AvailableQty && !popupItem[0].hasPromotion && popupItem[0].itemType != Constants.ITEM_SERVICE && popupItem[0].itemType != Constants.ITEM_GIFT)
						{
							isOutOfQty = true;
							// When out-of-stock sales are disallowed, the handler is only
							// notified; isResult stays false, so the quantity update below is
							// refused.
							if (!PosInfo.IsAllowSellItemOutOfStock)
							{
								if (CannotSellItemOutOfQty != null)
								{
									bool isAllow;
									isResult = false;
									CannotSellItemOutOfQty(this, out isAllow);
								}
							}
							else
							{
								// When out-of-stock sales are allowed, the user must answer Yes to
								// the warning and the approval dialog must also return true.
								XmlDataProvider xDoc = (XmlDataProvider)System.Windows.Application.Current.Resources["Language"];
								string messageContent = LanguageDOM.GetLanguageInstance(xDoc).GetLanguageByTagName("Message_ItemOutOfStock");
								string messageTitle = LanguageDOM.GetLanguageInstance(xDoc).GetLanguageByTagName("Message_WarningCaption");
								if (DialogHelper.ShowMessage(messageContent, messageTitle, MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
								{
									isResult = true;
								}
								else
								{
									isResult = false;
								}
								if (isResult)
								{
									MainWindowModel mainWnd = System.Windows.Application.Current.MainWindow.DataContext as MainWindowModel;
									// Without a MainWindowModel as the main window's DataContext,
									// no dialog can be shown, and the scan returns null.
									if (mainWnd == null)
										return null;

									var VM = new Approving_DlgModel();
									resultDlg = mainWnd.WindowManager.ShowDialog(VM) ?? false;
								}
							}
						}


						//Check promotion
						if (popupItem[0].hasPromotion)
						{
							if (popupItem[0].ItemPromotions == null)
							{
								popupItem[0].ItemPromotions = new List<ItemPromotion>();
							}
							popupItem[0].ItemPromotions.AddRange(item.ItemPromotions);
						}


						// Because && binds tighter than ||, the update goes through when stock
						// suffices, or when both the Yes answer and the approval were obtained.
						if (false == isOutOfQty || isResult && resultDlg)
						{
							// Quantity is set with EnableRunRule off; afterwards the flag is set
							// to true, not restored to its earlier value.
							EnableRunRule = false;
							popupItem[0].Quantity = quantity;
							EnableRunRule = true;
							popupItem[0].SellPriceVND = item.SellPriceVND;
							// Discounts are copied only when non-zero, so a zero on the scanned
							// item keeps the line's existing discount.
							if (0 != item.DiscountAmount)
							{
								popupItem[0].DiscountAmount = item.DiscountAmount;
							}
							if (0 != item.DiscountPercent)
							{
								popupItem[0].DiscountPercent = item.DiscountPercent;
							}
							added_item = popupItem[0];
							// Moving the updated line to index 0 keeps the most recently scanned
							// line at the top, like a fresh insert.
							ItemsSource.Remove(added_item);
							ItemsSource.Insert(0, added_item);
						}
					}
					isAddToList = true;
				}
			}



			// Reached when merge mode is off or no matching line was found; the scanned item
			// itself becomes the top line.
			if (false == isAddToList)
			{
				added_item = item;
				ItemsSource.Insert(0, item);

			}

			return added_item;
		}
		#endregion

		#region SR Promotion
		/// <summary>
		/// Asks only when the "Promotion__Check_Pay" cache entry reads as null and at least one
		/// promotion rule is available. It then stores true under that key before asking. On Yes,
		/// the bill discount rule runs with Open_PaymentDlg as its continuation. Otherwise No is
		/// returned.
		/// </summary>
		private MessageBoxResult CheckPayPromotion()
		{
			MessageBoxResult result = MessageBoxResult.No;
			object button_Pay_Pressed = IoC.Get<ICache>().Pop("Promotion__Check_Pay");
			List<promotion_rule_tbl> lstPromotions = CALDAVIOUnityContainer.Current.GetInstance<IPromotionLocalService>().FindAvaiablePromotionRules();
			bool isRuleAvailable = lstPromotions != null && lstPromotions.Count != 0;
			Logger.Write(string.Format("Check promotion Pay button click or not{0}\t{1}", button_Pay_Pressed, isRuleAvailable), "Promotion");

			if (button_Pay_Pressed == null && isRuleAvailable)
			{
				Logger.Write("Put promotion to cache", "Promotion");
				IoC.Get<ICache>().Push("Promotion__Check_Pay", true);

				result = DialogHelper.ShowConfirmMessage(LanguageResource.MSG_POS_032);

				if (result == MessageBoxResult.Yes)
				{
					IoC.Get<IPromotionRuleEngine>().RunDiscountBillRule(this, Open_PaymentDlg, PromotionTypeApply.Bill);
				}
			}

			return result;
		}

		/// <summary>
		/// Returns No without prompting when the wholesale confirmation setting is off.
		/// </summary>
		private MessageBoxResult CheckWholeSales()
		{
			MessageBoxResult result = MessageBoxResult.No;

			if (turnOnWhoseSaleConfirm)
			{
				result = DialogHelper.ShowConfirmMessage(LanguageResource.MSG_POS_033);
			}

			return result;
		}

		#endregion

		#region Checje

		/// <summary>
		/// The checks run in order, and any false stops the payment dialog from opening. A
		/// non-normal customer ID without IsSellProduct also wipes the whole receipt via
		/// Clear_Receipt(true).
		/// </summary>
		private bool validation()
		{

			LogUtil.WriteLog("Validate POS screen before show payment dialog", LogCategory.General, TraceEventType.Information);

			if (!CanApplyPromotion)
			{
				LogUtil.WriteLog("Clear all promotion in case whole sales customer", LogCategory.General, TraceEventType.Verbose);
				UpdateBillInfo(null, PromotionTypeApply.Bill);
				UpdateBillInfo(null, PromotionTypeApply.Item);
				UpdateBillInfo(null, PromotionTypeApply.PersonalPoints);
			}

			#region Update 21/09/17 - Not Sale Voucher For CorporateCus
			LogUtil.WriteLog("Check not sell gift card for KVL", LogCategory.General, TraceEventType.Verbose);
			if (CustomerID != null && !isCustomerIDNormal(CustomerID) && !IsSellProduct)
			{
				DialogHelper.ShowInformationMessage(LanguageResource.GetLanguage("MSG_POS_037"));
				Clear_Receipt(true);
				return false;
			}
			#endregion

			#region Update
			LogUtil.WriteLog("Check prompt customer info", LogCategory.General, TraceEventType.Verbose);
			if (ConfigUtils.ConvertToBoolean(masterLocalService.getConfigByKey("prompt_customer_flag")))
			{
				// Only normal customer IDs must have both an ID and a name when prompting is
				// enabled.
				if (isCustomerIDNormal(CustomerID) && (string.IsNullOrEmpty(CustomerID) || string.IsNullOrEmpty(CustomerName)))
				{
					DialogHelper.ShowWarningMessage(LanguageResource.GetLanguage("Message_Empty_Customer"));
					return false;
				}
			}

			LogUtil.WriteLog("Check prompt BA info", LogCategory.General, TraceEventType.Verbose);
			if (ConfigUtils.ConvertToBoolean(masterLocalService.getConfigByKey("prompt_salesman_flag")) && !CheckPromtBA())
			{
				DialogHelper.ShowWarningMessage(LanguageResource.GetLanguage("MesPromtBA"));
				return false;
			}
			#endregion

			#region Loyalty

			if (null != CustomerHelperObj && CustomerHelperObj.HasResult && false == LoyaltyFlag)
			{
				// A customer not yet in loyalty is offered to join when Total / PointRuleAmount
				// exceeds StarPoint. For example, a total of 2,000,000 with PointRuleAmount
				// 100,000 gives 20; with StarPoint 15 the question is asked. Cancel aborts
				// payment, while any other answer continues.
				MembershipLevelVO nextMembershipLevelRuleObj = membershipLocalService.GetMinMembershipLevelByStoreCode(storeInfo.ID);
				if (null != nextMembershipLevelRuleObj)
				{
					if (nextMembershipLevelRuleObj.PointRuleAmount != 0 && (BillInfo.Total / (decimal)nextMembershipLevelRuleObj.PointRuleAmount) > (decimal)nextMembershipLevelRuleObj.StarPoint)
					{
						MessageBoxResult resultLoyalty = DialogHelper.ShowConfirmMessage(string.Format(LanguageResource.GetLanguage("JoinLoyaltyQuestion"), nextMembershipLevelRuleObj.MembershipName));
						if (resultLoyalty == MessageBoxResult.Yes)
						{
							CustomerHelperObj.LoyaltyFlag = true;
							newJoinLoyalty = true;
						}
						else if (resultLoyalty == MessageBoxResult.No)
						{
							CustomerHelperObj.LoyaltyFlag = false;
							newJoinLoyalty = false;
						}
						else if (resultLoyalty == MessageBoxResult.Cancel)
						{
							return false;
						}
					}
				}
			}
			#endregion
			return true;
		}
		/// <summary>
		/// Shoow message box to confirm whether applying promotion or not when pay button is clicked
		/// </summary>
		/// <returns></returns>
		public MessageBoxResult ShowConfirmPromotionApplied()
		{
			MessageBoxResult result = MessageBoxResult.No;

            List<promotion_rule_tbl> lstPromotions = CALDAVIOUnityContainer.Current.GetInstance<IPromotionLocalService>().FindAvaiablePromotionRules();
			if (lstPromotions != null && lstPromotions.Count() > 0 && CanRunPromotionManual && Re_AddSaleReceipt == Visibility.Visible)
			{
				result = DialogHelper.ShowConfirmMessage(LanguageResource.MSG_POS_032);
			}
			return result;
		}
		#endregion

		#region LastV7
		/// <summary>
		/// Mở dialog thanh toán
		/// Gọi promotion bill
		/// </summary>
		public void Open_PaymentDlg()
		{
			if (validation())
			{
				MessageBoxResult result = ShowConfirmPromotionApplied();

				if (result == MessageBoxResult.Yes)
				{
					UpdateBillInfo(Open_PaymentDialog, PromotionTypeApply.Bill);
				}
				else if (result == MessageBoxResult.No)
				{
					ResetBillInfo(PromotionTypeApply.Bill);
					Open_PaymentDialog();
				}
			}
		}
		#endregion 
	}
}
