/*
 * Shows a list of promotion products for the user to pick from and hands the picked ones on.
 * SetItemSource fills the grid and sets a cap on the total quantity. OnApply then checks the
 * picked quantity against that cap and, if it fits, raises OnComplete with the items, the type
 * from SetType and the stored bonus discount.
 */
using DevExpress.Xpf.Core;
using BriviRen.Common;
using BriviRen.Common.Promotion;
using BriviRen.Language;
using BriviRen.UserCtrls.DialogHelper;
using BriviRen.UserCtrls.Delegate;
using BriviRen.WSProxy.WcfCatalogService;
using System;
using System.Collections.Generic;
using System.Linq;
using Caliburn.Micro;

namespace BriviRen.UserCtrls.ChoosingBox
{
    public class Choosing : ChoosingView
    {
        public event ChoosingComplete OnComplete;
        private int MaxItem { get; set; }
        /// <summary>
        /// The cap is MaxItem times runtime, so 2 per run over 3 runs allows 6. Each product's
        /// Quantity is reset to 1 first.
        /// </summary>
        public void SetItemSource(List<Product> sources, int MaxItem, string promotionName, string PromotionCode, int runtime = 1, object bonusDiscount = null)
        {
            this.bonusDiscount = bonusDiscount;
            string message = LanguageManager.GetResource(LanguageKeys.CHOOSING_HEADER);
            sources.Apply(x => x.Quantity = 1);
            this.MaxItem = MaxItem * runtime;
            // The grid and slogan are set through the application dispatcher, and the slogan gets
            // the promotion name, the cap and the product count.
            System.Windows.Application.Current.Dispatcher.Invoke(() =>
            {
                grid.ItemsSource = new BindableCollection<Product>(sources);
                txtSlogan.Text = string.Format(message, promotionName, this.MaxItem, sources.Count);
            });
        }

        public void SetType(int type)
        {
            currentType = type;
        }

        public override bool OnApply(object sender, System.Windows.RoutedEventArgs e)
        {
            var source = grid.ItemsSource as BindableCollection<Product>;
            if (source != null && source.Any())
            {
                var checkItems = source.Where(item => item.IsSelected);

                // When the selected total is over the cap, this shows the error and returns true
                // without raising OnComplete.
                if (CheckType(checkItems))
                {
                    DialogHelper.DialogHelper.ShowErrorMessage(string.Format(LanguageManager.GetResource("Message_Selected_Item_Exceed"), this.MaxItem));
                    dynamic.BusyChange(false);
                    return true;
                }

                dynamic obj = new System.Dynamic.ExpandoObject();
                // Each selected product gets its ItemType from a catalog lookup by SKU; a null
                // result leaves it as it was.
                checkItems.Apply(x => {
                x.dropRuntime = true;
                itemDetailVO itemDetailVO = CatalogUtils.SearchItemBySku(x.SKU, true);
                  if ( itemDetailVO != null)
                    {
                        x.ItemType = itemDetailVO.itemType;
                    }
                });

                obj.Items = checkItems.ToList();
                obj.BonusType = currentType;

                if (OnComplete != null) OnComplete(obj, false, bonusDiscount);
            }
            // This is also reached for an empty or missing grid source, and then nothing is
            // raised.
            return false;
        }

        public int currentType { get; set; }

        private bool CheckType(IEnumerable<Product> list)
        {
            var sum = list.Sum(t => t.Quantity);
            return sum > MaxItem;
        }

        public object bonusDiscount { get; set; }
    }
}
