namespace MivoLix.Views.MasterData.Catalog
{
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows.Threading;
    using BriviRen.Framework;
    using BriviRen.Services.MasterDataServices;
    using BriviRen.WSProxy.WcfMasterDataService;
    using Caliburn.Micro;

    /// <summary>
    /// Department picker for the item filter dialog: lists the departments (categories of class
    /// DEPARTMENT) with the earlier picks checked, and on close writes the checked codes back to
    /// the parent's DepartmentsList.
    /// </summary>
    public class DepartmentsListViewModel : Screen
    {
        private ItemFilterView_DlgModel _parent;
        private Dispatcher _UIDispatcher;
        public SelectableObject<categoryVO> SelectedDepartment { get; set; }
        public SelectableObjectList<categoryVO> DepartmentsList { get; set; }

        public DepartmentsListViewModel(ItemFilterView_DlgModel parent)
        {
            // Captured on the creating (UI) thread so selection notifications marshal to it.
            _UIDispatcher = Dispatcher.CurrentDispatcher;
            this._parent = parent;

            GetDepartmentsList();
        }

        /// <summary>
        /// Loads the categories; an empty result gives an empty list.
        /// </summary>
        public void GetDepartmentsList()
        {
            categoryVO[] categories = CALDAVIOUnityContainer.Current.GetInstance<ISSMMasterDataService>().GetCategoryByClass("DEPARTMENT");
            DepartmentsList = new SelectableObjectList<categoryVO>((categories ?? new categoryVO[0]).ToList());
            _parent.CheckItem(_parent.DepartmentsList, DepartmentsList);
            NotifyOfPropertyChange(() => DepartmentsList);
        }

        public void CheckUncheckItem(SelectableObject<categoryVO> item)
        {
            item.Selected = !item.Selected;
            item.NotifySelectedChanged(_UIDispatcher);
            SelectedDepartment = item;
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
            CheckItem();
            base.CanClose(callback);
        }

        private void CheckItem()
        {
            List<string> codes = new List<string>();
            foreach (SelectableObject<categoryVO> item in DepartmentsList)
            {
                if (item.Selected)
                {
                    codes.Add(item.Item.categoryCode);
                }
            }
            this._parent.DepartmentsList = codes.ToArray();
        }
    }
}
