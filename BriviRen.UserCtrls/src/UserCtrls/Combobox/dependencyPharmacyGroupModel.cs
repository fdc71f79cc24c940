/*
 * Screen that loads master data into the filter window's bound sources on first view load and can
 * switch the pharmacy list to single selection. The view's handlers then filter that list locally.
 * OnSelectClick writes the chosen pharmacy codes into the caller's cbPharmacy control and closes
 * the dialog. Callers must set cbPharmacy, and SingleSelect if wanted, before the view loads:
 * OnViewLoad reads SingleSelect only once, and OnSelectClick needs both cbPharmacy and the view
 * stored by OnViewLoad.
 */
using Caliburn.Micro;
using DevExpress.Xpf.Editors;
using BriviRen.Framework;
using BriviRen.Services.MasterDataServices;
using BriviRen.Transformer.MasterData;
using BriviRen.WSProxy.WcfInventoryService;
using BriviRen.WSProxy.WcfMasterDataService;
using inventorySCO = BriviRen.WSProxy.WcfMasterDataService.inventorySCO;
using searchNumberVO = BriviRen.WSProxy.WcfMasterDataService.searchNumberVO;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace BriviRen.UserCtrls.Combobox {
    public class DependencyPharmacyGroupModel : Screen {
        /// <summary>
        /// Read only during the first OnViewLoad, so changing it afterwards does not affect the
        /// list.
        /// </summary>
        public bool SingleSelect;
        public CBPharmacy cbPharmacy { get; set; }
        /// <summary>
        /// Setting this before load skips the service call in loadData.
        /// </summary>
        public MasterDTO pharmacyMaster { get; set; }
        private DependencyPharmacyGroup viewPage;

        /// <summary>
        /// Guards OnViewLoad so loading and style changes happen once even if OnViewLoad is called
        /// again.
        /// </summary>
        private bool isLoad = false;

        private BindableCollection<categoryVO> regionDatasSource;
        public BindableCollection<categoryVO> RegionDatasSource {
            get => regionDatasSource;
            set {
                regionDatasSource = value;
                NotifyOfPropertyChange(() => RegionDatasSource);
            }
        }

        private BindableCollection<provinceVO> areaDatasSource;

        public BindableCollection<provinceVO> AreaDatasSource {
            get => areaDatasSource;
            set {
                areaDatasSource = value;
                NotifyOfPropertyChange(() => AreaDatasSource);
            }
        }

        private BindableCollection<categoryVO> pharmcacyTypeDatasSource;
        public BindableCollection<categoryVO> PharmcacyTypeDatasSource {
            get => pharmcacyTypeDatasSource;
            set {
                pharmcacyTypeDatasSource = value;
                NotifyOfPropertyChange(() => PharmcacyTypeDatasSource);
            }
        }

        private BindableCollection<categoryVO> pharmacyGroupDatasSource;
        public BindableCollection<categoryVO> PharmacyGroupDatasSource {
            get => pharmacyGroupDatasSource;
            set {
                pharmacyGroupDatasSource = value;
                NotifyOfPropertyChange(() => PharmacyGroupDatasSource);
            }
        }

        private BindableCollection<inventoryVO> pharmacyDatasSource;
        public BindableCollection<inventoryVO> PharmacyDatasSource {
            get => pharmacyDatasSource;
            set {
                pharmacyDatasSource = value;
                NotifyOfPropertyChange(() => PharmacyDatasSource);
            }
        }

        private List<object> selectedPharmacy;
        public List<object> SelectedPharmacy {
            get => selectedPharmacy;
            set {
                selectedPharmacy = value;
                NotifyOfPropertyChange(() => SelectedPharmacy);
            }
        }

        public DependencyPharmacyGroupModel() { }

        /// <summary>
        /// Rebuilds every source from the master data by splitting Categories on categoryClass:
        /// ASSOCIATION entries become regions, and PHARMACY_TYPE and PHARMACY_GROUP entries fill
        /// the other two category selectors. If the master data is still null after fetching, no
        /// source is assigned and the selectors stay empty.
        /// </summary>
        void loadData() {

            if (pharmacyMaster == null)
                getPharmacyMaster();
            if (pharmacyMaster != null) {
                // Load Region
                var region = pharmacyMaster.Categories.Where(x => x.categoryClass.Equals(CategoryConstant.ASSOCIATION)).ToArray();
                RegionDatasSource = new BindableCollection<categoryVO>(region);

                // Load Area
                var areas = pharmacyMaster.Areas.ToArray();
                AreaDatasSource = new BindableCollection<provinceVO>(areas);

                // Load Pharmacy Type
                var pharmacyTyle = pharmacyMaster.Categories.Where(x => x.categoryClass.Equals("PHARMACY_TYPE")).ToArray();
                PharmcacyTypeDatasSource = new BindableCollection<categoryVO>(pharmacyTyle);

                // Load Pharmacy Group
                var pharmacyGroup = pharmacyMaster.Categories.Where(x => x.categoryClass.Equals("PHARMACY_GROUP")).ToArray();
                PharmacyGroupDatasSource = new BindableCollection<categoryVO>(pharmacyGroup);

                // Load Pharmacy 
                var pharmacy = pharmacyMaster.Inventories;
                PharmacyDatasSource = new BindableCollection<inventoryVO>(pharmacy);
            }
        }

        /// <summary>
        /// Queries master data for channel "P" with inventoryType equal to 1. eqSpecified is set so
        /// the generated proxy serializes the eq value. The service result replaces pharmacyMaster
        /// even when it is null.
        /// </summary>
        void getPharmacyMaster() {
            var param = new inventorySCO {
                channel = "P",
                inventoryType = new searchNumberVO {
                    eq = 1,
                    eqSpecified = true
                }
            };

            ISSMMasterDataService masterService = CALDAVIOUnityContainer.Current.GetInstance<ISSMMasterDataService>();
            pharmacyMaster = masterService.GetMasterData(param);
        }

        public void OnSelectClick() {
            // Joins the Code of each selected inventory item with semicolons. For example, items
            // coded A1 and B2 give "A1;B2", and no selection gives an empty string.
            string inven = string.Join(";", from x in viewPage.lbPharmacy.SelectedItems.Cast<object>() select (x as inventoryVO).Code);

            cbPharmacy.Text = inven;

            // Closing with true reports an accepted result to whoever showed the dialog.
            TryClose(true);
        }

        public void OnViewLoad(object source) {
            if (!isLoad) {
                viewPage = source as DependencyPharmacyGroup;
                loadData();
                isLoad = true;
                // In single-select mode the list's style settings are replaced with a plain
                // ListBoxEditStyleSettings. Selection is limited to one item and the error display
                // is turned off.
                if (SingleSelect) {
                    viewPage.lbPharmacy.StyleSettings = new ListBoxEditStyleSettings();
                    viewPage.lbPharmacy.SelectionMode =  SelectionMode.Single;
                    viewPage.lbPharmacy.ShowError = false;
                }
            }
        }
    }
}
