/*
 * Target value for one SKU within a staff member's service targets.
 */
using System;
using System.Xml.Serialization;

namespace MivoLix.Models.Importer
{
    public class ServiceTargetImportModel
    {
        public String sku;
        public decimal targetValue;
      
    }
}
