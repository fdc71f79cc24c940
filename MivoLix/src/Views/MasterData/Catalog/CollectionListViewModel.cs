/*
 * A dialog list of franchise categories whose checked entries are written back to the parent
 * filter dialog as an array of category codes. The list is loaded once in the constructor, with
 * the parent's earlier codes checked, and each row is toggled through CheckUncheckItem. The picks
 * are copied back to the parent from both Close and CanClose, so closing by the window frame keeps
 * them too.
 */
namespace MivoLix.Views.MasterData.Catalog
{
    using System.Collections.Generic;
    using System.Windows.Threading;
    using Microsoft.Practices.EnterpriseLibrary.Logging;
    using BriviRen.Framework;
    using BriviRen.WSProxy.WcfMasterDataService;
    using Caliburn.Micro;

    public class CollectionListViewModel : Screen
    {
        private ItemFilterView_DlgModel _parent;
        private Dispatcher _UIDispatcher;
        public SelectableObject<categoryVO> SelectedCollection { get; set; }
        public SelectableObjectList<categoryVO> CollectionsList { get; set; }

        public CollectionListViewModel(ItemFilterView_DlgModel parent)
        {
            // Captured on the creating thread so that the selection-change notices raised in
            // CheckUncheckItem are sent through that dispatcher.
            _UIDispatcher = Dispatcher.CurrentDispatcher;
            this._parent = parent;

            // Runs after _parent is set because GetCollectionList passes the parent's saved codes
            // to the parent's CheckItem.
            GetCollectionList();
        }
        /// <summary>
        /// Loads the collections (the franchises, categories of class FRANCHISE) with the earlier picks checked;
        /// an empty result gives an empty list.
        /// </summary>
        public void GetCollectionList()
        {
            categoryVO[] categories = CALDAVIOUnityContainer.Current.GetInstance<BriviRen.Services.MasterDataServices.ISSMMasterDataService>().GetCategoryByClass(CategoryConstant.FRANCHISE);
            CollectionsList = new SelectableObjectList<categoryVO>(new List<categoryVO>(categories ?? new categoryVO[0]));
            _parent.CheckItem(_parent.CollectionsList, CollectionsList);
            NotifyOfPropertyChange(() => CollectionsList);
        }
        public void CheckUncheckItem(SelectableObject<categoryVO> collection)
        {
            collection.Selected = !collection.Selected;
            collection.NotifySelectedChanged(_UIDispatcher);
            SelectedCollection = collection;            
        }
        public void Close()
        {
            CheckItem();
            TryClose();
        }

        public override void CanClose(System.Action<bool> callback)
        {
            CheckItem();
            base.CanClose(callback);
        }

        /// <summary>
        /// Rebuilds the parent's array from the rows checked now, in list order; with nothing
        /// checked the parent gets an empty array, not null.
        /// </summary>
        private void CheckItem()
        {
            List<string> _CollectionsList = new List<string>();
            foreach (SelectableObject<categoryVO> collection in CollectionsList)
            {
                if (collection.Selected)
                {
                    _CollectionsList.Add(collection.Item.categoryCode);
                }
            }
            this._parent.CollectionsList = _CollectionsList.ToArray();
            this._parent.NotifyOfPropertyChange("CollectionsList");
        }
    }
}
