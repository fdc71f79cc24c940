/*
 * Dialog view model that lists item details as selectable entries and lets the user mark one SKU.
 * Choosing an entry through ItemSelected selects it and clears every entry with a different sku.
 * Close keeps the dialog open while several entries exist and none is chosen.
 */
using Caliburn.Micro;
using BriviRen.Framework;
using BriviRen.UserCtrls.DialogHelper;
using System.Linq;
using MivoLix.Views.Common;
using BriviRen.WSProxy.WcfCatalogService;

namespace MivoLix.Views.Purchasing
{
    public class AddGoodsReceiptChooseSKUDialogViewModel :
        BaseListModel<SelectableObject<itemDetailVO>>
    {
        private SelectableObject<itemDetailVO> _ItemSelected;
        private itemDetailVO[] item;

        public AddGoodsReceiptChooseSKUDialogViewModel(itemDetailVO[] itemDetails)
            : base(false)
        {
            // With null input, Result is not assigned here.
            if (itemDetails != null)
            {
                Result = new BindableCollection<SelectableObject<itemDetailVO>>();
                SelectableObjectList<itemDetailVO> l = new SelectableObjectList<itemDetailVO>(itemDetails);

                Result.AddRange(l);
            }
        }

        public SelectableObject<itemDetailVO> ItemSelected
        {
            get { return _ItemSelected; }
            set
            {
                _ItemSelected = value;
                if (_ItemSelected != null)
                {
                    _ItemSelected.Selected = true;
                    // Entries sharing the chosen sku keep their current Selected state.
                    Result.Where(x => x.Item.sku != _ItemSelected.Item.sku).Apply(x => x.Selected = false);
                }
            }
        }
        /// <summary>
        /// Empty because the constructor already fills Result.
        /// </summary>
        protected override void LoadingData()
        { }

        public void Close()
        {
            // With zero or one entry, the dialog closes even if nothing was chosen.
            if (ItemSelected == null && Result.Count > 1)
            {
                DialogHelper.ShowErrorMessage(LanguageResource.GetLanguage("AddGoodsReceipt/WARNING_SKU_NOT_SELECTED"));
            }
            else
            {
                TryClose();
            }
        }
    }
}
