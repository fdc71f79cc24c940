/*
 * Per-staff sales target read by XmlSerializer, with value and unit targets as decimals. Element
 * names follow the field names exactly.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace MivoLix.Models.Importer
{
    public class SaleTargetDetailImportModel
    {
        public String staffCode;
        public decimal targetValue;
        public decimal targetUnit;
        public decimal serviceTargetValue;
        public decimal serviceTargetUnit;
        public decimal newCustomerBaTarget;
        public decimal transactionBaTarget;
        
        /// <summary>
        /// Each ServiceTargetVO element in this list becomes one per-SKU service target.
        /// </summary>
        [XmlArrayItem("ServiceTargetVO")]
        public List<ServiceTargetImportModel> serviceTargetList;
    }
}
