/*
 * Holds the shape of imported order data: an ImportVO groups ImportSimpleVO lines, each with SKU,
 * quantity, counter and comment, under one counter.
 */
using System.Collections.Generic;

namespace BriviRen.Procurement.Infrastructure.VO
{
    public class ImportSimpleVO
    {
        public string sku { get; set; }
        public decimal qty { get; set; }
        public string counter { get; set; }
        public string approvedComment { get; set; }
    }
    public class ImportVO
    {
        public string counter { get; set; }
        public List<ImportSimpleVO> details { get; set; }

        /// <summary>
        /// Returns the counter without surrounding whitespace; a null counter throws
        /// NullReferenceException here.
        /// </summary>
        public string Counter
        {
            get
            {
                return counter.Trim();
            }
        }
    }
}
