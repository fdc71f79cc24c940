/*
 * Holds an inventory entry as a display name plus a code. ToString returns Name, so controls that
 * show items by their string form display the name. The constructor sets both values to empty
 * strings, so neither is null when an instance is created.
 */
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
    public class InventorySimple
    {
        /// <summary>
        /// Hiển thị sản phẩm
        /// </summary>
        public string Name { get; set; }

        public string Code { get; set; }

        public override string ToString()
        {
            return Name;
        }

        /// <summary>
        /// Both start as empty strings, so Name is never null for a fresh instance.
        /// </summary>
        public InventorySimple()
        {
            Name = string.Empty;
            Code = string.Empty;
        }
    }
}
