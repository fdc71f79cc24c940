/*
 * A combo box that fills itself with inventory records from the master-data service, filtered by
 * the terminal's channel and, unless LoadAll is set, by inventory type 1. The Loaded handler runs
 * its setup once: it fetches only when AutoLoad is on and the control is visible, then adjusts the
 * advanced button and the selection style. The fetched MasterDTO is kept in a field and handed,
 * with the current selections, to a dialog opened from the advanced button.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

using Caliburn.Micro;
using DevExpress.Xpf.Editors;
using BriviRen.Framework;
using BriviRen.Services;
using BriviRen.Services.MasterDataServices;
using BriviRen.Transformer.MasterData;
using BriviRen.WSProxy;
using BriviRen.WSProxy.WcfInventoryService;
using BriviRen.WSProxy.WcfMasterDataService;

namespace BriviRen.UserCtrls.Combobox
{
    /// <summary>
    /// Interaction logic for CBPharmacy.xaml
    /// </summary>
    public partial class CBPharmacy
    {
        private bool loadAll;
        private bool singleSelect;
        public bool AllowAdvClick
        {
            get { return (bool)GetValue(BoolProperty); }
            set { SetValue(BoolProperty, value); }
        }
        public bool AutoLoad
        {
            get { return autoLoad; }
            set { autoLoad = value; }
        }

        public bool LoadAll{
            get { return loadAll; }
            set { loadAll = value; }
        }
        public bool SingleSelect
        {
            get { return singleSelect; }
            set { singleSelect = value; }
        }
        //data from DB
        public BindableCollection<BriviRen.WSProxy.WcfInventoryService.inventoryVO> pharmacyDatasSource { get; set; }

        private MasterDTO pharmacyMaster { get; set; }
        //Config
        private bool autoLoad = true;
        private bool isLoad = false;

        public CBPharmacy()
        {
            // AllowAdvClick is set to true before InitializeComponent, so the advanced button
            // stays visible unless a caller sets it to false.
            SetValue(BoolProperty, true);
            InitializeComponent();
        }
        /// <summary>
        /// The registered name is "AllowAdvClick", so bindings and XAML use that name and not
        /// BoolProperty.
        /// </summary>
        public static readonly DependencyProperty BoolProperty =
            DependencyProperty.Register("AllowAdvClick", typeof(bool), typeof(CBPharmacy));

        private void loadData()
        {
            BriviRen.WSProxy.WcfMasterDataService.inventorySCO parameter = new BriviRen.WSProxy.WcfMasterDataService.inventorySCO
            {
                channel = Config.GetInstance.Terminal.Channel
            };
            if (LoadAll == false)
            {
                // eqSpecified must be true as well, or the proxy leaves eq out of the request.
                parameter.inventoryType = new BriviRen.WSProxy.WcfMasterDataService.searchNumberVO { eq = 1d, eqSpecified = true};
            }
            ISSMMasterDataService inventoryService = CALDAVIOUnityContainer.Current.GetInstance<ISSMMasterDataService>();
            pharmacyMaster = inventoryService.GetMasterData(parameter);
            // If the service returns null, ItemsSource and pharmacyDatasSource keep whatever they
            // held before.
            if (pharmacyMaster != null)
            {
                List<BriviRen.WSProxy.WcfInventoryService.inventoryVO> tranInv = pharmacyMaster.Inventories;
                pharmacyDatasSource = new BindableCollection<BriviRen.WSProxy.WcfInventoryService.inventoryVO>(tranInv);
                this.ItemsSource = pharmacyDatasSource;
            }
        }

        private void onLoad(object sender, RoutedEventArgs e)
        {
            // Loaded can fire again when the control re-enters the visual tree. The flag keeps the
            // fetch and the settings to the first time. If the control was hidden then, no later
            // Loaded event fetches data.
            if (!isLoad)
            {
                if (AutoLoad && Visibility == Visibility.Visible)
                {
                    loadData();
                }
                if (this.IsReadOnly)
                {
                    this.advBtn.IsEnabled = false;
                }
                if (SingleSelect)
                {
                    // This replaces any style settings given in XAML with a default
                    // ComboBoxStyleSettings.
                    this.StyleSettings = new ComboBoxStyleSettings();
                }
                if (AllowAdvClick == false)
                {
                    this.advBtn.Visibility = Visibility.Collapsed;
                }
                isLoad = true;
            }
        }

        private void ButtonInfo_Click(object sender, RoutedEventArgs e)
        {
            IWindowManager windowManager = IoC.Get<IWindowManager>();
            DependencyPharmacyGroupModel pharmacyGroupWindow = new DependencyPharmacyGroupModel();
            pharmacyGroupWindow.pharmacyMaster = pharmacyMaster;
            pharmacyGroupWindow.cbPharmacy = this;
            // The cast only works while SelectedItems is an ObservableCollection<object>. ToList
            // hands the dialog a separate snapshot of the selection.
            pharmacyGroupWindow.SelectedPharmacy = ((System.Collections.ObjectModel.ObservableCollection<object>)SelectedItems).ToList();
            pharmacyGroupWindow.SingleSelect = this.SingleSelect;
            // The dialog is modal and gets this combo box itself, along with pharmacyMaster, which
            // stays null if no fetch has returned data.
            windowManager.ShowDialog(pharmacyGroupWindow, null);
        }
    }
}
