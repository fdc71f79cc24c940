/*
 * Backs a filter window whose region, area, pharmacy type and pharmacy group selectors narrow the
 * pharmacy list. Each change handler clears the pharmacy selection. It then sets the list's filter
 * to an IN condition on one field over the chosen values, or drops the filter when nothing is
 * chosen. Filters replace one another rather than combine, so the list shows only the most
 * recently changed selector's condition.
 */
using DevExpress.Data.Filtering;
using DevExpress.Xpf.Editors;
using System.Collections;
using System.Windows;

namespace BriviRen.UserCtrls.Combobox {
    /// <summary>
    /// Interaction logic for DependencyPharmacyGroup.xaml
    /// </summary>
    public partial class DependencyPharmacyGroup : Window {
        public IList SelectedPharmacy => lbPharmacy.EditValue as IList;
        public IList SelectedPharmacyGroup => cbPharmacyGroup.EditValue as IList;
        public IList SelectedPharmacyType => cbPharmacyType.EditValue as IList;
        public IList SelectedArea => cbArea.EditValue as IList;
        public IList SelectedRegion => cbRegion.EditValue as IList;

        public DependencyPharmacyGroup() {
            InitializeComponent();
        }

        /// <summary>
        /// A region change filters the area editor and the pharmacy list on associationCode. For
        /// example, regions {R1, R2} keep only items whose associationCode is R1 or R2.
        /// </summary>
        private void cbRegion_SelectedIndexChanged(object sender, RoutedEventArgs e) {
            if ((cbRegion.EditValue as IList)?.Count > 0) {
                InOperator inArea = new InOperator("associationCode", cbRegion.EditValue as IList);
                // Selections are cleared before each filter change so no item hidden by the new
                // filter stays selected.
                cbArea.UnselectAllItems();
                cbArea.FilterCriteria = inArea;
                InOperator inPaharmacy = new InOperator("associationCode", cbRegion.EditValue as IList);
                lbPharmacy.UnSelectAll();
                lbPharmacy.FilterCriteria = inPaharmacy;
            } else {
                // A null or empty region value makes the null-conditional Count check false, so
                // both filters are dropped and all areas and pharmacies show again.
                cbArea.UnselectAllItems();
                cbArea.FilterCriteria = null;
                lbPharmacy.UnSelectAll();
                lbPharmacy.FilterCriteria = null;
            }
        }
        /// <summary>
        /// Filters pharmacies on areaCode and overwrites any region, type or group filter set
        /// earlier on the list.
        /// </summary>
        private void cbArea_SelectedIndexChanged(object sender, RoutedEventArgs e) {
            if ((cbArea.EditValue as IList)?.Count > 0) {
                InOperator inPaharmacy = new InOperator("areaCode", cbArea.EditValue as IList);

                lbPharmacy.UnSelectAll();
                lbPharmacy.FilterCriteria = inPaharmacy;
            } else {
                lbPharmacy.UnSelectAll();
                lbPharmacy.FilterCriteria = null;
            }
        }

        private void cbPharmacyType_SelectedIndexChanged(object sender, RoutedEventArgs e) {
            if ((cbPharmacyType.EditValue as IList)?.Count > 0) {
                InOperator inPaharmacy = new InOperator("pharmacyType", cbPharmacyType.EditValue as IList);

                lbPharmacy.UnSelectAll();
                lbPharmacy.FilterCriteria = inPaharmacy;
            } else {
                lbPharmacy.UnSelectAll();
                lbPharmacy.FilterCriteria = null;
            }

        }

        /// <summary>
        /// Same pattern keyed on pharmacyGroupCode.
        /// </summary>
        private void cbPharmacyGroup_SelectedIndexChanged(object sender, RoutedEventArgs e) {
            if ((cbPharmacyGroup.EditValue as IList)?.Count > 0) {
                InOperator inPaharmacy = new InOperator("pharmacyGroupCode", cbPharmacyGroup.EditValue as IList);

                lbPharmacy.UnSelectAll();
                lbPharmacy.FilterCriteria = inPaharmacy;
            } else {
                lbPharmacy.UnSelectAll();
                lbPharmacy.FilterCriteria = null;
            }
        }
    }
}
