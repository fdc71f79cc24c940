/*
 * Provides the shared base for promotion bonus engines. Derived engines implement the abstract
 * entry points, and this class turns chosen free products into zero-priced promoted lines on the
 * sale model's item list. A free-item bonus first checks the cache under the engine's key. If a
 * stored choice is found it is replayed; otherwise a selection control is built and either shown
 * as a dialog for auto-applied promotions or handed to the model's preview wizard. On completion
 * the chosen products are cached under the same key and each goes through AddToList, which records
 * every accepted or rejected line in matchAll. Model, key and the promotion fields must be
 * populated before these helpers run.
 */
using BriviRen.Cache.MemCache;
using BriviRen.Common;
using BriviRen.Common.PoS;
using BriviRen.Common.Promotion;
using BriviRen.Framework;
using BriviRen.Promotion.Infrastructure.VO;
using BriviRen.Promotion.Models.Bonus;
using BriviRen.ServicesInterface.MDITab;
using BriviRen.ServicesInterface.Promotion;
using BriviRen.UserCtrls.ChoosingBox;
using BriviRen.UserCtrls.DialogHelper;
using BriviRen.UserCtrls.Import;
using BriviRen.WSProxy.WcfCatalogService;
using Caliburn.Micro;
using Omu.ValueInjecter;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace BriviRen.Promotion.Services
{
    public abstract class AbsBonusEngine
    {
        /// <summary>
        /// Static, so one cache instance is shared by every engine; whichever constructor resolves
        /// it last sets it for all of them.
        /// </summary>
        protected static ICache cache { get; set; }

        public abstract void SetModel(ISaleModel model);
        public abstract void SetPromotion(string promotionName, string promotionCode, int promotionType, bool autoApplied);
        public abstract void AddPromotion(long id, string name);
        public abstract void BeginRunPromotion(string promotionCode, string id);
        public abstract void Discount(string json);
        public abstract void DiscountWithLimitation(string json);
        public abstract void RollbackDiscount(string p_promotionCode, string p_bonusID);
        public abstract void ShowMessageAtler(string p_str);
        public abstract void GetFreeProduct(string p_strXml);

        /// <summary>
        /// The false argument makes this a compiler warning only, so existing callers still build.
        /// </summary>
        [Obsolete("Sử dụng hàm, GetFreeProduct, rồi sử dụng tham số bonusDiscount", false)]
        public abstract void GetFreeItem(string json);

        [Obsolete("Sử dụng hàm, GetFreeProduct, rồi sử dụng tham số bonusDiscount", false)]
        public abstract void GetFreeItem(string json, bool dropCalculator);

        public abstract void DiscountItemsInCombo(string json);
        public abstract void RollbackDiscountItemsInCombo(string p_promotionCode, string p_bonusID, string p_strItemList);
        public abstract void RollbackDiscountBaseOnCode(string p_promotionCode, string p_bonusID, int p_nCodeType, string p_strCodeList);
        public abstract void RollbackGetFreeProduct(string p_promotionCode, string p_bonusID);

        public abstract void ApplyEarningPoint(string json, bool test);
        public abstract void ApplyEarningPointForItem(string json, bool test);
        public abstract void ApplyDiscountForItem(string json, bool test);
        public abstract void ApplyReferalEarningPoint(string json, bool test);

        public abstract void SetStopAllRules();
        public abstract void ClearAll();

        public abstract void ShowImportDialog();
        public abstract void ShowConfirmDialog();
        public abstract void CloseWizard();


        /// <summary>
        /// Cache key under which the chosen free products of the current bonus are stored by
        /// choosingView_complete and replayed by getFreeItem.
        /// </summary>
        protected string key { get; set; }
        protected ISaleModel Model;
        protected bool exceededLimitAmount;
        protected bool hitLimitAmount;
        protected bool AutoApplied { get; set; }
        protected bool AllowCloseWizard { get; set; }
        protected string PromotionCode { get; set; }
        protected string PromotionName { get; set; }
        protected MultiImportVoucherModel MultiImportVoucherModel { get; set; }
        /// <summary>
        /// Stays -1 until a derived engine sets it, and is copied onto every free line this class
        /// creates.
        /// </summary>
        protected int PromotionType = -1;
        /// <summary>
        /// Gets one entry per attempted free line: true when the catalog Calculator accepted it,
        /// false when it refused. It is never cleared here, so it accumulates across calls, and it
        /// is also passed to the selection control.
        /// </summary>
        protected List<bool> matchAll = new List<bool>();
        protected List<bool> matchAllOther = new List<bool>();
        /// <summary>
        /// Holds the result of the most recent auto-applied dialog.
        /// </summary>
        protected bool ShowDialogSuccess = true;

        /// <summary>
        /// Delegates with IsTest false, so a normal construction always resolves the cache from the
        /// IoC container.
        /// </summary>
        public AbsBonusEngine() : this(false)
        {
        }

        /// <summary>
        /// With IsTest true the static cache is left as it was, which is null if no engine resolved
        /// it before. getFreeItem resolves it lazily, but AddToList uses it directly.
        /// </summary>
        public AbsBonusEngine(bool IsTest = false)
        {
            if (!IsTest)
            {
                cache = IoC.Get<ICache>();
            }
        }

        /// <summary>
        /// Acts only while the model's stopwatch is running: it stops it, logs the elapsed time
        /// with PromotionCode in the "Promotion" category, then resets it. A second call without a
        /// restart logs nothing.
        /// </summary>
        protected void WritePromotionLog()
        {
            if (Model.stopWatch != null && Model.stopWatch.IsRunning)
            {
                Model.stopWatch.Stop();
                long time = Model.stopWatch.ElapsedMilliseconds;

                //ghi log cho promotion kil > 15s
                if (time > 15000)
                {
                    Microsoft.Practices.EnterpriseLibrary.Logging.Logger.Write(string.Format("Promotion Execute Time {0}(>15s) = {1}", time, PromotionCode), "Promotion");
                }
                else
                {
                    Microsoft.Practices.EnterpriseLibrary.Logging.Logger.Write(string.Format("Promotion Execute Time {0} = {1}", time, PromotionCode), "Promotion");
                }
                // Reset clears the elapsed time so the next promotion run is measured from zero.
                Model.stopWatch.Reset();
            }
        }

        /// <summary>
        /// Gives the user a choice of free products, or replays an earlier choice. isGetAll,
        /// isCheckAll and dropCalculator are not read in this body.
        /// </summary>
        protected void getFreeItem(bool isGetAll, BindableCollection<Product> sources, int l_nFreeItem, bool isCheckAll = false, bool checkCounter = true, bool dropCalculator = false, bool isItem = true, object bonusDiscount = null)
        {
            if (cache == null)
            {
                cache = IoC.Get<ICache>();
            }

            // A stored BonusModel means the choice was already made. Each product is re-added with
            // dropRuntime set, which makes AddToList use a repeat count of 1, and no control is
            // shown.
            var dynamic = cache.Pop(key);
            if (dynamic != null)
            {
                (dynamic as BonusModel).GetListProduct().Apply<Product>(x =>
                {
                    x.dropRuntime = true;
                    AddToList(x, checkCounter);
                });
                WritePromotionLog();
                return;
            }

            SelectableMultiGroupItem userControl = null;

            // WPF controls belong to the thread that creates them, so the selection control is
            // constructed on the application dispatcher.
            Application.Current.Dispatcher.Invoke(() =>
            {
                userControl = new SelectableMultiGroupItem();
            });

            // Repeat count for this promotion, cached under PromotionCode plus a fixed suffix. It
            // defaults to 1 when absent, and the cast assumes the stored value is an int.
            var loop = cache.Pop(PromotionCode + "promotion_runtime__suffix");
            int nLoop = 1;
            if (loop != null)
            {
                nLoop = (int)loop;
            }

            // UPDATE ITEM TYPE FOR SOURCES

            foreach (var item in sources)
            {
                // Refreshes each source's item type from the catalog; products the catalog does
                // not find keep their current type.
                var itemDetail = CatalogUtils.SearchItemBySku(item.SKU, true);
                if (null != itemDetail)
                {
                    item.ItemType = itemDetail.itemType;
                }                    
            }

            // The handler is attached and the control shown only when SetDataSouces returns true;
            // otherwise nothing is shown and no timing is logged.
            if (userControl.SetDataSouces(sources.ToList(),
                l_nFreeItem,
                isItem,
                PromotionName,
                PromotionCode,
                matchAll,
                checkCounter,
                nLoop,
                bonusDiscount))
            {
                // Attached before the control is handed on, so the completion event is already
                // observed when the user finishes.
                userControl.OnComplete += choosingView_complete;
                try
                {
                    WritePromotionLog();
                    AddToWizard(userControl);
                }
                catch (Exception ex)
                {
                    // A failure while showing the control is logged and swallowed, so the caller
                    // continues as if the bonus were offered.
                    Microsoft.Practices.EnterpriseLibrary.Logging.Logger.Write(ex, "Promotion");
                }
            }
        }

       
        /// <summary>
        /// Completion handler of the selection control. items is an ExpandoObject whose Items holds
        /// the chosen products. The bonus is marked applied and the choice is cached under key for
        /// replay. Each product then goes to AddToList with a code taken from bonusDiscount: a
        /// BonusFreeProduct's PromotionCode, or the string itself. For any other value the code is
        /// null, and AddToList falls back to PromotionCode.
        /// </summary>
        private void choosingView_complete(dynamic items, bool checkCounter, object bonusDiscount)
        {
            dynamic choosingItem = items as System.Dynamic.ExpandoObject;
            var bonus = (choosingItem.Items as List<Product>);

            Model.IsBonusApplied = true;
            var bonusModel = BonusTaker.CreateBonus();
            bonusModel.setListProduct(bonus);

            cache.Push(key, bonusModel);

            string pcode = null;

            if (bonusDiscount is BonusFreeProduct)
            {
                pcode = (bonusDiscount as BonusFreeProduct).PromotionCode;
            }
            else if (bonusDiscount is string)
            {
                pcode = bonusDiscount as string;
            }

            bonusModel.GetListProduct().Apply<Product>(x =>
            {
                if (bonusDiscount != null)
                {
                    AddToList(x, checkCounter, pcode);
                }
                else
                {
                    AddToList(x, checkCounter, pcode);
                }

            });
        }

        /// <summary>
        /// Runs on the UI thread because ItemsSource is bound to the view. Line discount amounts
        /// are refreshed first, so UpdateBill totals the updated lines before listeners are
        /// notified.
        /// </summary>
        protected void getUpdateToUI()
        {
            Execute.OnUIThread(() =>
            {
                if (Model.ItemsSource != null)
                {
                    Model.ItemsSource.Apply<ItemWrapper>(x =>
                    {
                        x.Update_DiscountPrice_Amount();
                    });
                }
                Model.UpdateBill();
                Model.NotifyAll();
            });
        }

        /// <summary>
        /// Turns one chosen product into sale lines, once per repeat count. The product takes one
        /// of three paths: a voucher, a service line, or an ordinary item, with or without the
        /// counter check.
        /// </summary>
        public void AddToList(Product x, bool checkCounter = true, string promotionCode = null)
        {
            decimal volume = 0;
            if(string.IsNullOrEmpty(promotionCode))
            {
                promotionCode = PromotionCode;
            }
            // The cached repeat count is ignored for replayed products (dropRuntime), so a replay
            // adds a single round.
            var loop = cache.Pop(promotionCode + "promotion_runtime__suffix");
            int nLoop = 1;
            if (loop != null && !x.dropRuntime)
            {
                nLoop = (int)loop;
            }

            // The flag is cleared here, so it affects only this one call.
            if(x.dropRuntime)
            {
                x.dropRuntime = false;
            }

            // volume comes from the catalog and is used only on service lines.
            var item = CatalogUtils.SearchItemBySku(x.SKU, true);
            if (item != null)
            {
                x.ItemType = item.itemType;
                volume = item.volume;
            }
            
            // Vouchers are checked once per unit per round. For example, Quantity 2 with a repeat
            // of 3 gives i = 1..6. Each accepted index either inserts a prepared line cached by
            // voucher_OnVoucherSelect under the same SKU, index and code, or queues a row for the
            // multi-voucher import.
            if (x.ProductName.Equals("Voucher"))
            {
                for (int i = 1; i <= x.Quantity * nLoop; i++)
                {
                    if (BriviRen.Common.CatalogUtils.Calculator(new ItemWrapper() { SKU = "FREEVOUCHER", Store = Config.GetInstance.Store.ID }, promotionCode))
                    {
                        var hold = cache.Pop(x.SKU + i + promotionCode + "__.__temp");
                        if (hold == null)
                        {
                            if (MultiImportVoucherModel == null)
                            {
                                MultiImportVoucherModel = new MultiImportVoucherModel();
                            }
                            if (MultiImportVoucherModel.ListItems == null)
                            {
                                MultiImportVoucherModel.ListItems = new BindableCollection<Item>();
                            }
                            // ItemQuantity carries the unit index i, and Group ties the row to its
                            // promotion code.
                            MultiImportVoucherModel.ListItems.Add(new Item { ItemName = PromotionName, ItemQuantity = i, Group = promotionCode, PromotionCode = promotionCode, PromotionName = PromotionName });
                        }
                        else
                        {
                            // The cached line is inserted on the UI thread because ItemsSource is
                            // bound.
                            Execute.OnUIThread(() =>
                            {
                                Model.ItemsSource.Insert(Model.ItemsSource.Count, hold as ItemWrapper);
                                Model.NotifyAll();
                            });
                        }
                    }
                }
            }
            else if (x.ItemType == 4 ||
                x.ItemType == 5) //service or service setup
            {
                //service
                for (int iLoop = 1; iLoop <= nLoop; iLoop++)
                {
                    // Builds one zero-priced service line per round. Only accepted lines are
                    // inserted and recorded; a refusal adds nothing to matchAll.
                    ItemWrapper serviceLine = new ItemWrapper();
                    serviceLine.Store = Config.GetInstance.Store.ID;
                    serviceLine.itemType = x.ItemType;
                    serviceLine.SKU = x.SKU;
                    serviceLine.Quantity = x.Quantity;
                    serviceLine.ItemName = x.ProductName;
                    //Mark free
                    serviceLine.hasPromotion = true;
                    serviceLine.OrgPriceVND = 0;
                    serviceLine.SellPriceVND = 0;
                    serviceLine.CostVND = 0;
                    serviceLine.CostVND = 0;
                    serviceLine.PromotionCode = promotionCode;
                    serviceLine.PromotionName = PromotionName;
                    serviceLine.PromotionType = PromotionType;
                    serviceLine.volume = volume;
                    if (BriviRen.Common.CatalogUtils.Calculator(serviceLine, promotionCode))
                    {                       
                        serviceLine.ListBA = Model.defaultBASelected;
                        Model.ItemsSource.Insert(Model.ItemsSource.Count, serviceLine);
                        Model.NotifyAll();
                        matchAll.Add(true);
                    }
                }                
            }
            else
            {
                // The counter path checks quantity against stock through Calculator; without it,
                // the product goes to AddItem.
                if (checkCounter)
                {
                    for (var idx = 0; idx < nLoop; idx++)
                    {
                        ItemWrapper itemW = new ItemWrapper();
                        itemW.Store = Config.GetInstance.Store.ID;
                        // loi getFreeItem voi free 2 voucher tu mua 10 processor
                        if (x.SeletedInventory != null && x.SeletedInventory.Code.Length > 0)
                        {
                            // The selected inventory code is appended to the store, and
                            // MaterialType copies the combined value below.
                            itemW.Store = itemW.Store + "/" + x.SeletedInventory.Code;
                        }
                        itemW.SKU = x.SKU;
                        itemW.Upc = x.UPC;
                        itemW.Quantity = x.Quantity;
                        itemW.ItemName = x.ProductName;
                        itemW.itemType = x.ItemType;
                        //Mark free
                        itemW.hasPromotion = true;
                        itemW.OrgPriceVND = 0;
                        itemW.SellPriceVND = 0;
                        itemW.CostVND = 0;
                        itemW.CostVND = 0;
                        itemW.PromotionCode = promotionCode;
                        itemW.PromotionName = PromotionName;
                        itemW.PromotionType = PromotionType;
                        itemW.MaterialType = itemW.Store;
                        itemW.ListBA = Model.defaultBASelected;

                        if (x.Type == "YSM2")
                        {
                            itemW.Reason = Common.Constant.PROMOTION_SAMPLE_REASON;
                        }

                        // AvailableQty is set only when stock is positive.
                        int avaiableQty = CatalogUtils.GetAvaiableQty(itemW);

                        if (avaiableQty > 0)
                        {
                            itemW.AvailableQty = avaiableQty;
                        }

                        // Merges into any existing promoted line with the same SKU. Calculator is
                        // given the first match's combined quantity; if it accepts, every matching
                        // line grows by x.Quantity. For example, an existing 1 plus a chosen 2 is
                        // checked as 3 and becomes 3.
                        var sample = Model.ItemsSource.Where(t => t.SKU.Equals(x.SKU) && t.hasPromotion);

                        if (sample.Count() != 0)
                        {
                            if (BriviRen.Common.CatalogUtils.Calculator(sample.Select(m => x.Quantity + m.Quantity).FirstOrDefault(),
                                itemW, promotionCode, 0, avaiableQty, 0))
                            {
                                Model.ItemsSource.Where(t => t.SKU.Equals(x.SKU) && t.hasPromotion).Apply(m => m.Quantity = (int)(m.Quantity + x.Quantity));
                                matchAll.Add(true);
                            }
                            else
                            {
                                matchAll.Add(false);
                            }
                        }
                        else if (BriviRen.Common.CatalogUtils.Calculator(itemW.Quantity, itemW, promotionCode))
                        {
                            Model.ItemsSource.Insert(Model.ItemsSource.Count, itemW);
                            Model.NotifyAll();
                            matchAll.Add(true);
                        }
                        else
                        {
                            matchAll.Add(false);
                        }
                    }
                }
                else
                {
                    AddItem(x, promotionCode);
                }
            }
        }

        /// <summary>
        /// Starts from the SetupItem defaults, overrides the code with promotionCode, and passes
        /// the requested quantity where the counter path passes available stock.
        /// </summary>
        private void AddItem(Product x, string promotionCode)
        {
            ItemWrapper item = SetupItem();
            item.Store = Config.GetInstance.Store.ID;

            item.SKU = x.SKU;
            item.Quantity = x.Quantity;
            item.ItemName = x.ProductName;
            var itemDetail = CatalogUtils.SearchItemBySku(x.SKU, true);
            if (null != itemDetail)
            {
                item.itemType = itemDetail.itemType;
            }
            item.PromotionCode = promotionCode;

            if (BriviRen.Common.CatalogUtils.Calculator(x.Quantity, item, promotionCode, 0, x.Quantity, 0))
            {                
                Model.ItemsSource.Insert(Model.ItemsSource.Count, item);
                Model.NotifyAll();
                matchAll.Add(true);
            }
            else
            {
                matchAll.Add(false);
            }
        }

        /// <summary>
        /// Template for a zero-priced promoted line with AvailableQty fixed at 100, the engine's
        /// promotion fields and the model's default BA list.
        /// </summary>
        private ItemWrapper SetupItem()
        {
            ItemWrapper item = new ItemWrapper();
            item.Store = Config.GetInstance.Store.ID;
            item.hasPromotion = true;
            item.OrgPriceVND = 0;
            item.SellPriceVND = 0;
            item.CostVND = 0;
            item.CostVND = 0;
            item.MaterialType = item.Store;
            item.AvailableQty = 100;
            item.PromotionCode = PromotionCode;
            item.PromotionName = PromotionName;
            item.PromotionType = PromotionType;
            item.ListBA = Model.defaultBASelected;
            return item;
        }

        /// <summary>
        /// Builds a one-unit FREEVOUCHER line holding the voucher code in Note; an empty name
        /// becomes "Voucher". It is cached under the same key pattern the voucher branch of
        /// AddToList reads for the same index, and is inserted on the UI thread when Calculator
        /// accepts it.
        /// </summary>
        private void voucher_OnVoucherSelect(string code, string name, int index)
        {
            if (string.IsNullOrEmpty(name))
            {
                name = "Voucher";
            }

            var item = new ItemWrapper();
            item.Store = Config.GetInstance.Store.ID;
            item.SKU = "FREEVOUCHER";
            item.Quantity = 1;
            item.ItemName = name;
            item.Note = code;
            //Mark free
            item.hasPromotion = true;
            item.AvailableQty = 1;
            item.PromotionCode = PromotionCode;
            item.PromotionName = PromotionName;
            item.PromotionType = PromotionType;     //khong co -1, neu khong dieu kien sample, free khong ghi nhan             7/3/2019
            item.MaterialType = item.Store;
            item.ListBA = Model.defaultBASelected;

            cache.Push("FREEVOUCHER" + index + PromotionCode + "__.__temp", item);

            Execute.OnUIThread(() =>
            {
                if (BriviRen.Common.CatalogUtils.Calculator(item, PromotionCode))
                {
                    Microsoft.Practices.EnterpriseLibrary.Logging.Logger.Write("Add free voucher to item sources...", "Promotion");
                    Model.ItemsSource.Insert(Model.ItemsSource.Count, item);
                    Model.NotifyAll();

                }
            });
        }

        /// <summary>
        /// Auto-applied promotions show the control as a dialog and keep its result; the others go
        /// to the confirmation wizard.
        /// </summary>
        protected void AddToWizard(Choosing userControl)
        {
            if (AutoApplied)
            {
                ShowDialogSuccess = DialogHelper.ShowChoosingDialog(userControl).Value;
            }
            else
            {
                AddToConfirmWizard(userControl);
            }
        }

        protected void AddToWizard(SelectableMultiGroupItem userControl)
        {
            if (AutoApplied)
            {
                ShowDialogSuccess = DialogHelper.ShowChoosingDialog(userControl).Value;
            }
            else
            {
                AddToConfirmWizard(userControl);
            }
        }

        protected void AddToWizard(MultiImportVoucher userControl)
        {
            if (AutoApplied)
            {
                ShowDialogSuccess = DialogHelper.ShowImportMultiVoucher(userControl);
            }
            else
            {
                AddToConfirmWizard(userControl);
            }
        }

        /// <summary>
        /// Blocks closing the wizard, then has the model's preview, cast to IGenericInterface, add
        /// the control under PromotionCode.
        /// </summary>
        private void AddToConfirmWizard(System.Windows.Controls.UserControl control)
        {
            AllowCloseWizard = false;
            var modelPreview = (IGenericInterface)Model.GetPreviewModel();
            modelPreview.Construct(PromotionCode, control);
        }

        /// <summary>
        /// Splits any line with quantity above 1 and promotions into one single-unit line per
        /// promotion while at least one unit stays on the original, with its discount cleared.
        /// The original line keeps the rest of the units and
        /// the promotions not split off. For example, quantity 3 with 2 promotions gives two new
        /// lines of 1 and leaves 1 on the original; quantity 2 with 2 promotions gives one new line
        /// and leaves 1 with the second promotion on the original.
        /// </summary>
        protected void SplitItemPromotion()
        {
            var sources = Model.ItemsSource.ToList();
            for (int i = 0; i < sources.Count; i++)
            {
                // The count comes from the snapshot while indexing reads the live list, so lines
                // appended during the loop are not visited again.
                var it = Model.ItemsSource[i];
                if (it.Quantity > 1 && it.ItemPromotions != null && it.ItemPromotions.Any())
                {
                    var Promotions = it.ItemPromotions.ToList();
                    int j = 0;
                    // Stops when one unit is left or the promotions run out.
                    for (; j < Promotions.Count && it.Quantity > 1; j++)
                    {
                        ItemWrapper item = new ItemWrapper();
                        // InjectFrom copies matching properties from the original; the new line
                        // then gets its own promotion list holding just one promotion.
                        item.InjectFrom(it);
                        item.ItemPromotions = new List<ItemPromotion>();
                        item.ItemPromotions.Add(Promotions[j]);
                        item.DiscountAmount = 0;
                        item.DiscountPercent = 0;
                        item.Quantity = 1;
                        it.Quantity--;
                        Model.ItemsSource.Add(item);
                    }
                    it.ItemPromotions = Promotions.Skip(j).ToList();
                }
            }

            // Notifies first, then recalculates the bill from the split lines.
            Model.NotifyAll();
            Model.UpdateBill();
        }
    }
}
