/*
 * Models a service buy-and-use report. Each franchise lists its services with minutes and rsp.
 * Each service holds per-counter values for bought services, bought service cards, used services
 * and FOC. The sheet adds the brand name and the counters with their regions.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace BriviRen.Transformer.Report.DTO
{
    public class SrvReportExDTO : DRBaseListDTO<SrvReportFrcDTO>
    {
        public string brandName { get; set; }

        public List<SrvReportCounterDTO> regionVOs { get; set; }
    }

    public class SrvReportFrcDTO
    {
        public string franchiseName { get; set; }
        public List<SrvReportSrvDTO> serviceVOs { get; set; }
    }

    public class SrvReportCounterDTO
    {
        public string regionName { get; set; }
        public string counterName { get; set; }
        public string counterCode { get; set; }
    }

    public class SrvReportSrvDTO
    {
        public string serviceCode { get; set; }
        public string serviceName { get; set; }
        public decimal minute { get; set; }
        public decimal rsp { get; set; }

        public List<SrvReportValueDTO> buyServiceVOs { get; set; }

        public List<SrvReportValueDTO> buyServiceCardVOs { get; set; }

        public List<SrvReportValueDTO> useServiceVOs { get; set; }

        public List<SrvReportValueDTO> focVOs { get; set; }
    }

    public class SrvReportValueDTO
    {
        public string counterName { get; set; }

        /// <summary>
        /// unit, freeUnit and value are stored as given; nothing here derives one from another.
        /// </summary>
        public decimal unit { get; set; }

        public decimal freeUnit { get; set; }

        public decimal value { get; set; }
    }
}
