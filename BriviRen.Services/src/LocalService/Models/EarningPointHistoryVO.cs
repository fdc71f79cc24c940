/*
 * Holds one earning-point history row and offers a partial copy through Clone.
 */
namespace BriviRen.Services.LocalService.Models
{
    using System;

    public class EarningPointHistoryVO
    {
        
        public string TransactionNumber { get; set; }
        public string StoreCode { get; set; }
        public string CustomerCode { get; set; }
        public string RefDocNumber { get; set; }
        /// <summary>
        /// Nullable, so a missing point value stays distinct from zero.
        /// </summary>
        public decimal? PointValue { get; set; }
        public sbyte EarningType { get; set; }
        public string LevelCode { get; set; }
        public DateTime CreateDate { get; set; }
        public DateTime UpdateDate { get; set; }

        /// <summary>
        /// Copies only StoreCode, CustomerCode, CreateDate and UpdateDate. TransactionNumber,
        /// RefDocNumber, PointValue, EarningType and LevelCode come back null or 0 and must be set
        /// on the copy.
        /// </summary>
        public EarningPointHistoryVO Clone() {
            return new EarningPointHistoryVO() {
                StoreCode = this.StoreCode,
                CustomerCode = this.CustomerCode,
                CreateDate = this.CreateDate,
                UpdateDate = this.UpdateDate
            };
        }
    }
}
