/*
 * Holds filter fields for searching replenishment programs and, on Search, turns the fields that
 * are set into a replenishmentProgramSCO passed to BeginSearch subscribers.
 */
using System;
using Caliburn.Micro;
using BriviRen.ServicesInterface.MDITab;
using BriviRen.UserCtrls.DialogHelper;
using BriviRen.Language;
using BriviRen.WSProxy.WcfMasterDataService;
using BriviRen.WSProxy.WcfPurchaseService;
using searchNumberVO = BriviRen.WSProxy.WcfPurchaseService.searchNumberVO;

namespace BriviRen.Procurement.Views.Replenishment
{
     public class SearchProgramPresenter : PropertyChangedBase
    {
         public event SearchEvent BeginSearch;

        #region Properties
        private string _name;

        public string Name
        {
            get
            {
                return _name;
            }
            set
            {
                _name = value;
                NotifyOfPropertyChange(() => Name);
            }
        }

        private counterBrandVO _brand;

        public counterBrandVO SelectedBrand
        {
            get
            {
                return _brand;
            }
            set
            {
                _brand = value;
                NotifyOfPropertyChange(() => SelectedBrand);
            }
        }

        private string _status;

        public string SelectedStatus
        {
            get
            {
                return _status;
            }
            set
            {
                _status = value;
                NotifyOfPropertyChange(() => SelectedStatus);
            }
        }
        #endregion

        /// <summary>
        /// Does nothing if no subscriber is attached; null fields add no criterion, while an empty
        /// name still adds a like filter.
        /// </summary>
        public void Search()
        {
            if (BeginSearch != null)
            {
                replenishmentProgramSCO sco = new replenishmentProgramSCO();

                if (Name != null)
                {
                    sco.programName = new searchTextVO { like = this.Name };
                }

                if (SelectedBrand != null)
                {
                    sco.brandCode = new searchTextVO { eq = SelectedBrand.Code };
                }

                if (SelectedStatus != null)
                {
                    // "Active" maps to 1 and any other non-null status to 0, so "Inactive" filters
                    // on 0; eqSpecified marks the value as set.
                    sco.status = new searchNumberVO { eq = (double)(SelectedStatus.Equals("Active") ? 1 : 0), eqSpecified = true };
                }
                BeginSearch(sco);
            }
        }

        /// <summary>
        /// Resets all three filters to null so the next search sends no criteria.
        /// </summary>
        public void Clear()
        {
            Name = default(String);
            SelectedStatus = default(String);
            SelectedBrand = default(counterBrandVO);
        }
    }
}
