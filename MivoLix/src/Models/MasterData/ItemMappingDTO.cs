/*
 * Holds four strings (SKU, distributor code, distributor name, customer code) for data binding,
 * with each setter raising a change notification, and copies them to and from the service-proxy
 * itemMappingVO. PutItemMappingVO builds a VO from the current values. GetInventoryCheckVO writes
 * a VO back through the setters, so bound views refresh. Error text for each column comes from the
 * OnGetError callback, which the IDataErrorInfo indexer calls on every lookup while also tracking
 * one held error exposed as FistError.
 */
using System;
using Caliburn.Micro;
using MivoLix.Models.Service;
using MivoLix.Models;
using MivoLix.Models.Sales;
using BriviRen.DBEntity;
using BriviRen.Common.Utils;
using System.Windows;
using MivoLix.Views.Common;
using System.ComponentModel;
using BriviRen.WSProxy.WcfCatalogService;

namespace MivoLix.Models.MasterData
{
    public class ItemMappingDTO : PropertyChangedBase, IDataErrorInfo
    {
        private string _sku;
        public string SKU
        {
            get
            {
                return _sku;
            }
            set
            {
                _sku = value;
                NotifyOfPropertyChange(() => this.SKU);
            }
        }

        private string _distributorCode;
        public string DistributorCode
        {
            get
            {
                return _distributorCode;
            }
            set
            {
                _distributorCode = value;
                NotifyOfPropertyChange(() => this.DistributorCode);
            }
        }

        private string _distributorName;
        public string DistributorName
        {
            get
            {
                return _distributorName;
            }
            set
            {
                _distributorName = value;
                NotifyOfPropertyChange(() => this.DistributorName);
            }
        }

        private string _customerCode;
        public string CustomerCode
        {
            get
            {
                return _customerCode;
            }
            set
            {
                _customerCode = value;
                NotifyOfPropertyChange(() => this.CustomerCode);
            }
        }

        /// <summary>
        /// Each call returns a new VO, so later edits to this object do not reach a VO built
        /// earlier.
        /// </summary>
        public itemMappingVO PutItemMappingVO()
        {
            return new itemMappingVO()
            {
                sku = this.SKU,
                distributorCode = this.DistributorCode,
                distributorName = this.DistributorName,
                customerCode = this.CustomerCode
            };
        }

        /// <summary>
        /// A null VO leaves all four values untouched. Otherwise every field goes through its
        /// setter, so four change notifications fire, even for values that did not change.
        /// </summary>
        public void GetInventoryCheckVO(itemMappingVO item)
        {
            if (item != null)
            {
                this.SKU = item.sku;
                this.DistributorCode = item.distributorCode;
                this.DistributorName = item.distributorName;
                this.CustomerCode = item.customerCode;
            }
        }

        #region validation
        #region calibaruns calls this to know which columns should render errors
        public delegate string GetErrorDelegate(ItemMappingDTO sender, string PropertyName);
        /// <summary>
        /// The owner sets this to supply the message for a property. While it is null, the indexer
        /// reports no error for any column.
        /// </summary>
        public GetErrorDelegate OnGetError;

        private string _error;
        /// <summary>
        /// Exposes the error held by the indexer. The setter writes the same field, so a value
        /// assigned from outside is treated like a held error by later lookups.
        /// </summary>
        public string FistError
        {
            get { return _error; }
            set { _error = value; }
        }

        /// <summary>
        /// Column whose lookup last stored the held error.
        /// </summary>
        private string _propertyError;
        /// <summary>
        /// Always null, so no object-level error is reported and errors come only per column.
        /// </summary>
        public string Error
        {
            get { return null; }
        }
        /// <summary>
        /// While no error is held, each lookup stores its column and result, null included. Once a
        /// non-null error is held, only a lookup of that same column replaces it. Example: SKU
        /// returns a message, which is held. CustomerCode then returns another message, which is
        /// returned but not held. A later SKU lookup returning null clears the hold.
        /// </summary>
        public string this[string columnName]
        {
            get
            {
                String error = null;
                if (OnGetError != null)
                    error = OnGetError(this, columnName);
                if (_error != null)
                {
                    if (columnName.Equals(_propertyError))
                    {
                        _error = error;
                        _propertyError = columnName;
                    }
                }
                else
                { _error = error; _propertyError = columnName; }
                return error;
            }
        }
        #endregion
        #endregion
    }
}
