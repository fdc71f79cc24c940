namespace MivoLix.Views.MasterData.Catalog
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows.Threading;
    using BriviRen.Framework;
    using BriviRen.Services.MasterDataServices;
    using BriviRen.WSProxy.WcfMasterDataService;
    using Caliburn.Micro;

    /// <summary>
    /// Category picker of the item filter dialog: lists the categories of one class with the
    /// parent's earlier picks checked, and on close writes the checked codes back to the parent.
    /// </summary>
    public class CategoryListViewModel : Screen
    {
        private ItemFilterView_DlgModel _parent;
        private Dispatcher _UIDispatcher;
        private Action<string[]> _setCodes;
        public SelectableObject<categoryVO> SelectedCategory { get; set; }
        public SelectableObjectList<categoryVO> CategoryList { get; set; }

        protected CategoryListViewModel(ItemFilterView_DlgModel parent, string categoryClass, string[] checkedCodes, Action<string[]> setCodes)
        {
            // Captured on the creating (UI) thread so selection notifications marshal to it.
            _UIDispatcher = Dispatcher.CurrentDispatcher;
            this._parent = parent;
            this._setCodes = setCodes;

            // An empty result gives an empty list.
            categoryVO[] categories = CALDAVIOUnityContainer.Current.GetInstance<ISSMMasterDataService>().GetCategoryByClass(categoryClass);
            CategoryList = new SelectableObjectList<categoryVO>((categories ?? new categoryVO[0]).ToList());
            _parent.CheckItem(checkedCodes, CategoryList);
            NotifyOfPropertyChange(() => CategoryList);
        }

        public void CheckUncheckItem(SelectableObject<categoryVO> item)
        {
            item.Selected = !item.Selected;
            item.NotifySelectedChanged(_UIDispatcher);
            SelectedCategory = item;
        }

        public void Close()
        {
            TryClose();
        }

        /// <summary>
        /// However the dialog ends, the parent gets the checked codes (an empty array when none).
        /// </summary>
        public override void CanClose(System.Action<bool> callback)
        {
            List<string> codes = new List<string>();
            foreach (SelectableObject<categoryVO> item in CategoryList)
            {
                if (item.Selected)
                {
                    codes.Add(item.Item.categoryCode);
                }
            }
            _setCodes(codes.ToArray());
            base.CanClose(callback);
        }
    }
}
