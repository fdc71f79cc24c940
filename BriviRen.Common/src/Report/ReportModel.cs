/*
 * Plain pair of a report identifier and a display name with no behaviour of its own; both start
 * null.
 */
using System;
using Caliburn.Micro;
using BriviRen.Services.MasterDataServices;
using BriviRen.Framework;
using BriviRen.WSProxy.WcfMasterDataService;
using BriviRen.WSProxy.WcfInventoryService;
using BriviRen.Services.InventoryServices;
using DevExpress.Spreadsheet;

namespace BriviRen.Common.Report
{
    public class ReportModel
    {
        public String ID { get; set; }
        public String Name { get; set; }
    }
}
