/*
 * Shapes sales-target data for XML import, where public fields and properties become elements: the
 * head holds the month, year, supCode and three targets, and each detail holds one staff member's
 * targets.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace BriviRen.Services.Models.Import
{
    [XmlRoot("saleTargetVO")]
    public class PharmacySTImportModel
    {
        public int month;
        public int year;
        public string supCode;
        public decimal? soTarget;
        public decimal? siTarget;
        public decimal? transTarget;
        /// <summary>
        /// Each detail in the list is read from, and written as, an element named itemDetail inside
        /// the listDetail element.
        /// </summary>
        [XmlArrayItem("itemDetail")]
        public List<PharmacySTDetailImportModel> listDetail;
    }

    public class PharmacySTDetailImportModel
    {
        public string staffCode { get; set; }
        
        /// <summary>
        /// Ignored by the serializer, so it is never read from the XML and stays null until code
        /// sets it.
        /// </summary>
        [XmlIgnore]
        public string staffTitle { get; set; }

        public decimal siTarget { get; set; }
        public decimal soTarget { get; set; }
        public decimal transTarget { get; set; }
        public string regionName { get; set; }
        public string sellInType { get; set; }
        public int lineNo { get; set; }
    }
}
