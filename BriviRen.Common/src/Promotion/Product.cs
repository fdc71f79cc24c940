/*
 * Models a promotion product row bound to a Caliburn.Micro view: product identity, quantities, the
 * inventory chosen from InventoriesList and an optional nested ListItem. Quantity validation goes
 * through IDataErrorInfo but is gated by the validate flag. Errors only appear when ReValidateQty
 * switches validate on and raises a Quantity change, and hasError records that a message was
 * produced. XmlIgnore properties are left out of XML serialization, and InventoriesList is left
 * out of Json.NET output.
 */
using System;
using System.ComponentModel;
using System.Linq;
using Caliburn.Micro;
using BriviRen.Services.MasterDataServices;
using BriviRen.Framework;
using BriviRen.WSProxy.WcfMasterDataService;
using BriviRen.WSProxy.WcfInventoryService;
using BriviRen.Services.InventoryServices;
using DevExpress.Spreadsheet;
using System.Xml.Serialization;
using Newtonsoft.Json;
using System.Windows;

namespace BriviRen.Common.Promotion
{
    public class Product : PropertyChangedBase, IDataErrorInfo
    {

        /// <summary>
        /// Starts as an empty InventorySimple, so Name returns an empty string instead of failing
        /// before any inventory is chosen.
        /// </summary>
        private InventorySimple _selectedInventory = new InventorySimple();

        #region XML Prop
        [XmlIgnore]
        public int DiscountType { get; set; }

        [XmlIgnore]
        public decimal DiscountValue { get; set; }

        [XmlIgnore]
        public int StartDiscountIndex { get; set; }

        [XmlIgnore]
        public string EarningPointFomular { get; set; }
        #endregion

        #region New Prop
        public bool IsSelected { get; set; }
        private String _ItemName;
        #endregion

        #region Old prop
        /// <summary>
        /// MaterialCode
        /// </summary>
        public string SKU { get; set; }
        public string UPC { get; set; }

        public string ProductName
        {
            get
            {
                return _ItemName;
            }
            set
            {
                _ItemName = value;
                // Null or empty names are stored as given. Otherwise double quotes, single quotes
                // and @ are removed, so "Rose 'Red' @1" becomes "Rose Red 1".
                if (_ItemName != null && _ItemName.Length > 0)
                { _ItemName = _ItemName.Replace("\"", "").Replace("'", "").Replace("@", ""); }
                NotifyOfPropertyChange(() => ProductName);
            }
        }

        public int Quantity { get; set; }

        public string Department { get; set; }
        public string Type { get; set; }

        public bool dropRuntime;// To identify drop action and not remove product in listitem.

        [XmlIgnore]
        public int ItemType { get; set; }

        public int MaxQty { get; set; }

        public int AvaiableQty { get; set; }

        public int FreeQty { get; set; }

        [XmlIgnore]
        public long Sequence { get; set; }

        /// <summary>
        /// Hiển thị sản phẩm
        /// </summary>
        public string Name
        {
            // Reads through to the selected inventory, so setting SeletedInventory to null makes
            // this getter throw. Assignments are discarded.
            get { return SeletedInventory.Name; }
            set { }
        }

        public InventorySimple SeletedInventory
        {
            get { return _selectedInventory; }
            set
            {
                _selectedInventory = value;
                NotifyOfPropertyChange(() => SeletedInventory);
                // Raised together with SeletedInventory because Name is derived from it, and bound
                // views would otherwise keep the old text.
                NotifyOfPropertyChange(() => Name);
            }
        }

        [JsonIgnore]
        public BindableCollection<InventorySimple> InventoriesList { get; set; }

        public Product()
        {
            // New rows start with an empty inventory list, group "1" and a quantity of 1.
            InventoriesList = new BindableCollection<InventorySimple>();
            Group = "1";
            Quantity = 1;
        }

        public string Group { get; set; }

        public override string ToString()
        {
            // Produces text such as "SKU:A1, Qty: 2, Name: Lipstick, Group: 1"; null fields print
            // as empty text.
            return string.Format("SKU:{0}, Qty: {1}, Name: {2}, Group: {3}", new object[] { this.SKU, this.Quantity, this.ProductName, this.Group });
        }

        #endregion

        #region IDataErrorInfo Members

        public string Error { get { return string.Empty; } }

        public bool hasError { get; set; }

        public void ReValidateQty()
        {
            // The indexer checks nothing while validate is false, so the Quantity change has to be
            // raised between switching validate on and off. hasError is cleared first so that it
            // reflects only this pass.
            validate = true;
            hasError = false;
            NotifyOfPropertyChange(() => Quantity);
            validate = false;
        }

        public string this[string columnName]
        {
            get
            {
                String output = string.Empty;
                if (validate)
                {
                    // Only Quantity is checked, and MaxQty takes precedence over AvaiableQty. With
                    // MaxQty 5 and AvaiableQty 3, Quantity 6 gives PRO_CHOOSING_ERR2 and Quantity
                    // 4 gives PRO_CHOOSING_ERR3.
                    if (columnName == "Quantity")
                    {
                        if (this.Quantity > this.MaxQty)
                        {
                            output = Language.LanguageManager.GetResource("PRO_CHOOSING_ERR2");
                        }
                        else if (this.Quantity > this.AvaiableQty)
                        {
                            output = Language.LanguageManager.GetResource("PRO_CHOOSING_ERR3");
                        }
                    }

                    // The indexer only ever sets hasError; it is reset by ReValidateQty or by a
                    // caller.
                    if (!string.IsNullOrEmpty(output) && !hasError)
                    {
                        hasError = true;
                    }
                }

                return output;
            }
        }

        public bool validate { get; set; }

        #endregion

        [XmlIgnore]
        public BindableCollection<Product> ListItem { get; set; }
        [XmlIgnore]
        public Visibility EnableGroup
        {
            get
            {
                // No change notification is raised for EnableGroup, so a view sees a new value
                // only when it reads the property again.
                if (ListItem == null || !ListItem.Any())
                {
                    return Visibility.Collapsed;// Not visibile
                }
                return Visibility.Visible;
            }
        }
    }
}
