/*
 * Dialog view model that lists staff of the current store holding the BA or CM title, filtered by
 * code and name, and lets the user pick one as the BA for a sale item. Search rebuilds the
 * criteria and reloads. LoadingData counts the matches once per search to set the page count, then
 * fetches the current page and pre-ticks the staff whose code matches the item's existing BA.
 * ReturnListName writes the chosen code back to the model and closes the dialog.
 */
using Caliburn.Micro;
using BriviRen.Framework;
using BriviRen.Services.LocalService;
using BriviRen.ServicesInterface.Promotion;
using BriviRen.WSProxy.WcfUserService;
using System;
using System.Collections.Generic;
using System.Linq;

namespace MivoLix.Views
{
    class AddMoreBA_DlgModel : BaseListModel<SelectableObject<staffVO>>
    {
        string _code;
        string _name;
        public string Code
        {
            get { return _code; }
            set
            {
                _code = value;
                NotifyOfPropertyChange(() => Code);
            }
        }
        public string Name
        {
            get { return _name; }
            set
            {
                _name = value;
                NotifyOfPropertyChange(() => Name);
            }
        }

        public bool ApplyAll { get; set; }

        SelectableObject<staffVO> _ItemSelected;
        /// <summary>
        /// Setting a row ticks it and unticks every other row in Result with a different staffCode,
        /// giving single selection. Setting null leaves all flags as they are.
        /// </summary>
        public SelectableObject<staffVO> ItemSelected
        {
            get { return _ItemSelected; }
            set
            {
                _ItemSelected = value;
                if (_ItemSelected != null)
                {
                    _ItemSelected.Selected = true;
                    Result.Where(x => x.Item.staffCode != _ItemSelected.Item.staffCode).Apply(x =>
                    {
                        x.Selected = false;
                    });
                }

            }
        }

        #region Data
        public IUserLocalService userLocalService;
        staffSCO staffCriteria = null;
        string selectedBA;
        #endregion
        ISaleModel Model { get; set; }
        public AddMoreBA_DlgModel(ISaleModel Model)
            : base(true)
        {
            this.Model = Model;
            userLocalService = CALDAVIOUnityContainer.Current.GetInstance<IUserLocalService>();
            // Read once here so that each page load can pre-tick the staff who is already
            // assigned.
            selectedBA = this.Model.SelectedItem.ListBA;
            ApplyAll = true;
        }
        /// <summary>
        /// Every search is limited to this store's counter and the two titles, and restarts at page
        /// 1. Code is matched exactly after uppercasing, Name is uppercased, and blank or
        /// whitespace-only filters are left out.
        /// </summary>
        public void GetStaffCriteria()
        {
            staffCriteria = new staffSCO();
            staffCriteria.currentPage = 1;
            staffCriteria.maxResult = Constants.MAX_RECORD;
            staffCriteria.counterCodes = new string[] { Config.GetInstance.Store.ID };
            staffCriteria.titleCodes = new searchTextVO()
            {
                @in = new string[] { Constants.STAFF_TITLE_BA, Constants.STAFF_TITLE_CM }
            };
            if (!string.IsNullOrWhiteSpace(Code))
            {
                staffCriteria.staffCode = new searchTextVO() { eq = Code.ToUpper() };
            }
            if (!string.IsNullOrWhiteSpace(Name))
            {
                staffCriteria.FullName = Name.ToUpper();
            }

        }

        public void ReturnListName()
        {
            // If no row is ticked, temp stays empty and the BA is cleared. If several rows are
            // ticked, the last one in list order wins.
            string temp = string.Empty;
            foreach (var item in Result)
            {
                if (item.Selected)
                {
                    temp = item.Item.Code;
                }
            }
            if (Model != null)
            {
                // ApplyAll starts true in the constructor, so by default every item in the sale
                // gets the same BA along with the model's default-BA fields.
                if (ApplyAll)
                {
                    Model.ItemsSource.Apply(x =>
                    {
                        x.ListBA = temp;
                        Model.defaultBASelected = temp;
                        Model.extraInfoModel.DefaultBASelected=temp;
                        Model.extraInfoModel.IsDefaultBASelected = true;

                    });

                }
                // The selected item is updated even when ApplyAll is false.
                Model.SelectedItem.ListBA = temp;
            }
            TryClose(true);
        }
        public void Search()
        {
            _reCalculatePage = true;
            GetStaffCriteria();
            LoadingData();
        }
        public void Clear()
        {
            Code = "";
            Name = "";
        }
        /// <summary>
        /// Starts true so that the first load also counts rows. Later page changes skip the count
        /// and reuse the existing criteria.
        /// </summary>
        bool _reCalculatePage = true;

        protected override void LoadingData()
        {
            IsBusy = System.Windows.Visibility.Visible;
            Result.Clear();
            if (_reCalculatePage)
            {
                // Needed on the first load, because staffCriteria is null until this runs.
                GetStaffCriteria();
                long temp = userLocalService.CountStaff(staffCriteria);
                CalculateNumOfPage(temp);
                _reCalculatePage = false;
            }
            // When CurrentPage is not positive, no page is fetched and Result stays empty.
            if (CurrentPage > 0)
            {
                staffCriteria.currentPage = CurrentPage;
                var list = userLocalService.SearchStaff(staffCriteria);
                if (list != null)
                {
                    List<SelectableObject<staffVO>> temStaffVOS = new List<SelectableObject<staffVO>>();
                    list.Apply(x => temStaffVOS.Add(new SelectableObject<staffVO>(x, false)));
                    // SingleOrDefault throws if two rows on the page share the selected staffCode.
                    var objectBA=temStaffVOS.SingleOrDefault(x => x.Item.staffCode.Equals(selectedBA));
                    if (objectBA!=null)
                    {
                        objectBA.Selected = true;
                    }
                    Result.AddRange(temStaffVOS);
                }
            }
            NotifyOfPropertyChange(() => Result);
            IsBusy = System.Windows.Visibility.Collapsed;
            NotifyOfPropertyChange(() => IsBusy);
            FinishingSearch();
        }
    }
}
