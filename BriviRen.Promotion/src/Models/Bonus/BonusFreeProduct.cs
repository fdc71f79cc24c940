/*
 * Models a free-product bonus that has two script forms. Serialize() emits
 * BonusEngine.GetFreeProduct with the whole object as escaped JSON. Serialize(true) emits
 * this.GetFreeProduct(Comparison, QtyBox, [...]) with one compact JsonItem per product. Comparison
 * also controls whether the quantity box is enabled.
 */
using Caliburn.Micro;
using BriviRen.Common.Promotion;
using BriviRen.Language;
using BriviRen.Promotion.Infrastructure.VO;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml.Serialization;

namespace BriviRen.Promotion.Models.Bonus
{
    [Serializable]
    [XmlInclude(typeof(BonusFreeProduct))]
    public class BonusFreeProduct : BonusBase
    {
        public string Header { get; set; }
        public int QtyBox { get; set; }

        int _comparison;
        public int Comparison
        {
            get { return _comparison; }
            set
            {
                _comparison = value;
                NotifyOfPropertyChange(() => Comparison);
                NotifyOfPropertyChange(() => IsQtyBoxEnabled);
            }
        }

        /// <summary>
        /// The flag is false only when Comparison is 0. Any other value, including a negative one,
        /// enables the box.
        /// </summary>
        public bool IsQtyBoxEnabled
        {
            get
            {
                if (0 == _comparison)
                {
                    return false;
                }
                return true;
            }
        }

        public BindableCollection<Product> FreeProductList { get; set; }

        public BonusFreeProduct()
        {
            Type = BonusType.Bonus_Free_Product;
        }
        
        public void Notify()
        {
            NotifyOfPropertyChange(() => FreeProductList);
        }

        public override StringBuilder Serialize()
        {
            StringBuilder builder = new StringBuilder();
            // An empty or null product list produces an empty builder.
            if (null != FreeProductList && 0 < FreeProductList.Count)
            {
                var jsonString = JsonConvert.SerializeObject(this, new JsonSerializerSettings { StringEscapeHandling = StringEscapeHandling.EscapeHtml });
                jsonString = jsonString.Replace("@", "\\u0040");
                jsonString = jsonString.Replace('"', '@');
                jsonString = jsonString.Replace("\\", "\\\\");
                builder.Append(string.Format("BonusEngine.GetFreeProduct(\"{0}\");", jsonString));
            }
            return builder;
        }

        /// <summary>
        /// On the JavaScript path, FreeProductList must not be null, because the foreach would
        /// throw. Example: Comparison 1, QtyBox 2 and one product with SKU "P1", quantity 3, group
        /// "G" and no inventory give
        /// this.GetFreeProduct(1,2,[{"Code":"P1","Qty":3,"Group":"G","Inventory":null}]);
        /// </summary>
        public override string Serialize(bool javaScript)
        {
            if (javaScript)
            {
                var list = new List<JsonItem>(); ;
                foreach (var item in FreeProductList)
                {
                    JsonItem jsonItem = new JsonItem();
                    jsonItem.Code = item.SKU;
                    jsonItem.Qty = item.Quantity;
                    jsonItem.Group = item.Group;
                    // When no inventory is selected, Inventory stays null, and Json.NET writes it
                    // as null by default.
                    if (item.SeletedInventory != null)
                    {
                        jsonItem.Inventory = item.SeletedInventory.Code;
                    }
                    list.Add(jsonItem);
                }
                return string.Format("this.GetFreeProduct({0},{1},{2});", Comparison,QtyBox, JsonConvert.SerializeObject(list));
            }
            return Serialize().ToString();
        }

        public Product SelectedItem { get; set; }

        public void DeleteItem()
        {
            if (null != SelectedItem)
            {
                FreeProductList.Remove(SelectedItem);
            }
        }
    }

    /// <summary>
    /// Defines the per-product entry for the JavaScript form. Its property names become the JSON
    /// keys.
    /// </summary>
    class JsonItem
    {
        public string Code { get; set; }
        public int Qty { get; set; }
        public string Group { get; set; }
        public string Inventory { get; set; }
    }
}
