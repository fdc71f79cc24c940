/*
 * Describes a daily sales report as a list of per-date items plus report-wide targets. The per-BA
 * target lists sit beside baList, baServiceTargetList is a list of lists of decimals, and
 * serviceList and axisList hold labels as strings. Each item mixes nullable and plain decimal
 * figures with per-item lists of BA and axis details.
 */
using System;
using System.Collections.Generic;

namespace BriviRen.Transformer.Report.DTO.DailySaleReport
{
    public class DSReportDTO : DRBaseListDTO<DSReportItemDTO>
    {
        public decimal saleTarget { get; set; }
        public bool isTotal { get; set; }

        public List<BAInfoDTO> baList { get; set; }
        public List<decimal> baSaleTargetList { get; set; }
        public List<decimal> baUnitTargetList { get; set; }
        public List<decimal> baTransTargetList { get; set; }
        public List<decimal> baNewCustomerTargetList { get; set; }
        public List<List<decimal>> baServiceTargetList { get; set; }

        public List<string> serviceList { get; set; }
        public List<string> axisList { get; set; }
    }


    public class DSReportItemDTO
    {
        public DateTime date { get; set; }
        /// <summary>
        /// amount and amountWot are nullable, so an item can carry no value at all instead of zero,
        /// unlike the other figures.
        /// </summary>
        public decimal? amount { get; set; }
        public decimal? amountWot { get; set; }
        public decimal units { get; set; }

        public decimal sAmount { get; set; }
        public decimal sAmountWot { get; set; }
        public decimal sUnit { get; set; }
        public decimal scardUnit { get; set; }
        public decimal numTrans { get; set; }
        public decimal vcTrans { get; set; }
        public decimal ocTrans { get; set; }
        public decimal ncTrans { get; set; }
        public decimal otcTrans { get; set; }
        public decimal fcTrans { get; set; }
        public decimal wcTrans { get; set; }

        public List<DSBADTO> baInfoList { get; set; }
        public List<DSAxisDTO> axisInfoList { get; set; }
    }
}
