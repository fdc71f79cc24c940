/*
 * Adds a display path and a text form to the generated itemVO; the path is trimmed when set and
 * kept out of XML serialization.
 */
using System;

using BriviRen.WSProxy.WcfInventoryService;

namespace BriviRen.WSProxy.WcfInventoryService
{
    public partial class itemVO
    {
        private string _imageFullPath;
        [System.Xml.Serialization.XmlIgnore]
        public string imageFullPath
        {
            get { return _imageFullPath; }
            // Trims on every set, so a null value throws before anything is stored or any change
            // is raised.
            set { this._imageFullPath = value.Trim();
                this.RaisePropertyChanged("imageFullPath");
            }
        }
        /// <summary>
        /// Shows the item as its SKU; a null sku gives a null result.
        /// </summary>
        public override string ToString()
        {
            return this.sku;
        }
    }
}
