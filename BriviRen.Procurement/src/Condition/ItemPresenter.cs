/*
 * View model for a condition that pairs a numeric value with a multi-selection from the product
 * class categories, and reports validation through IDataErrorInfo. The constructor fills ListItem
 * from the master data service. The indexer checks values only while validate is set, and stores
 * the outcome in Error. Revalidate switches validation on, raises change notifications again so
 * bound views query the indexer, sets Error from the selection alone, and then switches validation
 * off.
 */
using System.ComponentModel;
using System.Linq;
using Caliburn.Micro;
using BriviRen.Framework;
using BriviRen.Procurement.Infrastructure.VO.Variance;
using BriviRen.Services.MasterDataServices;
using System;
using BriviRen.WSProxy.WcfMasterDataService;
using BriviRen.Common.Utils;
namespace BriviRen.Procurement.Condition
{
    public class ItemPresenter : PropertyChangedBase, IDataErrorInfo
    {
        public decimal? Value
        {
            get { return _value; }
            set
            {
                _value = value;
                NotifyOfPropertyChange(() => Value);
            }
        }

        public System.Collections.IList SelectedItem
        {
            get { return _selectedItem; }
            set
            {
                _selectedItem = value;
                NotifyOfPropertyChange(() => SelectedItem);
            }
        }

        public BindableCollection<SCDItemVO> ListItem
        {
            get { return list; }
            set
            {
                list = value;
                NotifyOfPropertyChange(() => ListItem);
            }
        }

        /// <summary>
        /// Starts with value 0 and with Error true, so the presenter counts as invalid until it is
        /// validated. If the service can't be resolved or finds nothing, ListItem is an empty
        /// collection.
        /// </summary>
        public ItemPresenter(string colName)
        {
            _value = 0M;
            this.colName = colName;
            this.Error = true;
            BindableCollection<SCDItemVO> list = new BindableCollection<SCDItemVO>();
            ISSMMasterDataService service = CALDAVIOUnityContainer.Current.GetInstance<ISSMMasterDataService>();
            if (service != null)
            {
                categorySCO sco = new categorySCO { deleteFlag = false, deleteFlagSpecified = true, categoryClass = "PRODUCT_CLASS" };

                categoryVO[] vos = service.SearchCategory(sco);
                if (vos != null && vos.Count() > 0)
                {

                    vos.Apply(x =>
                    {
                        // Each non-deleted PRODUCT_CLASS category becomes one item that carries
                        // only its code, as Class.
                        list.Add(new SCDItemVO { Class = x.Code });
                    });
                }
            }

            ListItem = list;
        }

        string IDataErrorInfo.Error
        {
            get { return null; }
        }
        /// <summary>
        /// While validate is false, every column gets null and Error is reset to false. Otherwise
        /// Value must be greater than zero and SelectedItem must be non-empty. Error follows only
        /// the column asked for last.
        /// </summary>
        string IDataErrorInfo.this[string columnName]
        {
            get
            {
                string errorString = null;
                if (validate)
                {
                    switch (columnName)
                    {
                        case "Value":
                            errorString = ValidateUtils.ValidateGreaterThanZero(colName, _value);
                            break;
                        case "SelectedItem":
                            errorString = ValidateUtils.ValidateCollectionNotNullOrEmpty(colName, SelectedItem);
                            break;
                    }
                }
                if (string.IsNullOrEmpty(errorString))
                {
                    Error = false;
                }
                else
                {
                    Error = true;
                }
                return errorString;
            }
        }
        public void Revalidate()
        {
            this.validate = true;
            // These self-assignments raise PropertyChanged, which makes bound views query the
            // indexer again while validate is true.
            this.SelectedItem = this.SelectedItem;
            this.Value = this.Value;
            // Error is set from the selection alone, not from whichever lookup ran last: only the
            // product class condition revalidates, and it holds no value.
            this.Error = !string.IsNullOrEmpty(ValidateUtils.ValidateCollectionNotNullOrEmpty(colName, SelectedItem));
            // From here on, later indexer lookups return null and set Error back to false.
            this.validate = false;
        }
        private string colName { get; set; }

        public bool Error { get; set; }

        private decimal? _value;
        private System.Collections.IList _selectedItem;
        private BindableCollection<SCDItemVO> list;

        public bool validate { get; set; }
    }
}
