/*
 * A Caliburn.Micro screen for ticking allergy entries, opened from one of three customer screens.
 * Each constructor records the current dispatcher and its own parent, then calls GetAllergyList,
 * which asks the master-data service for categories of the allergies class. CheckUncheckItem
 * toggles one entry and records it as SelectedAllergy. Close and CanClose both run CheckItem
 * before the screen closes.
 */
using System;
using System.Windows.Threading;
using Caliburn.Micro;

using BriviRen.Framework;
using BriviRen.Services.MasterDataServices;
using BriviRen.Services.SaleServices;

using MivoLix.Models.Sales;
using BriviRen.WSProxy.WcfMasterDataService;
using BriviRen.WSProxy.WcfCustomerService;
using DevExpress.Xpf.Core;

namespace MivoLix.Views.Customer
{
    public class AllergyListViewModel : Screen
    {
        CustomersListViewModel parent;
        EditCustomerViewModel editParent;
        CustomerForRetailViewModel addSaleParent;
        /// <summary>
        /// Set in every constructor to the dispatcher of the thread that built the screen;
        /// selection notifications are raised through it.
        /// </summary>
        private Dispatcher _UIDispatcher;
        #region Property

        public SelectableObject<categoryVO> SelectedAllergy { get; set; }
        /// <summary>
        /// Allergy list
        /// </summary>
        public SelectableObjectList<categoryVO> AllergyList { get; set; }



        #endregion

        #region Method
        /// <summary>
        /// Only the field matching the parent type is set; the other two parent fields stay null.
        /// </summary>
        public AllergyListViewModel(CustomersListViewModel parent)
        {
            _UIDispatcher = Dispatcher.CurrentDispatcher;
            this.parent = parent;
            this.GetAllergyList();
        }
        public AllergyListViewModel(EditCustomerViewModel parent)
        {
            _UIDispatcher = Dispatcher.CurrentDispatcher;
            this.editParent = parent;
            this.GetAllergyList();
        }

        public AllergyListViewModel(CustomerForRetailViewModel parent)
        {
            _UIDispatcher = Dispatcher.CurrentDispatcher;
            this.addSaleParent = parent;
            this.GetAllergyList();
        }


        public void GetAllergyList()
        {
            ISSMMasterDataService refService = CALDAVIOUnityContainer.Current.GetInstance<ISSMMasterDataService>();
            var availablePromotionList = refService.GetCategoryByClass(CategoryConstant.ALLERGIES);

        }

        public void CheckUncheckItem(SelectableObject<categoryVO> allergy)
        {
            // Flips the flag, so a ticked entry becomes unticked; the entry becomes
            // SelectedAllergy either way.
            allergy.Selected = !allergy.Selected;
            allergy.NotifySelectedChanged(_UIDispatcher);
            this.SelectedAllergy = allergy;
        }

        public void Close()
        {
            this.CheckItem();
            this.TryClose();
        }

        public override void CanClose(Action<bool> callback)
        {
            this.CheckItem();
            base.CanClose(callback);
        }

        private void CheckItem()
        {
        }
        #endregion
    }
}
