/*
 * XML root for a month's counter sales target: header figures, one detail per staff member in
 * saleTargetDetailList, and a separate cmTargetDetail entry.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace MivoLix.Models.Importer
{
    [XmlRoot("SaleTargetImportVO")]
    public class SaleTargetImportModel
    {
        public int month;
        public int year;
        public String counterCode;
        /// <summary>
        /// Nullable, so elements absent from the XML deserialize as null instead of 0.
        /// </summary>
        public decimal? upt;
        public decimal? apt;

        public decimal? saleOutTarget;
        public decimal? newCustomerTarget;
        public decimal? transactionTarget;

        [XmlArrayItem("SaleTargetDetailImportVO")]
        public List<SaleTargetDetailImportModel> saleTargetDetailList;
        public SaleTargetDetailImportModel cmTargetDetail;
    }
}
