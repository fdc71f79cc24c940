/*
 * Records one reward: its customer, referring customer, number, receipt, points, status and dates,
 * with a list of usage strings.
 */
namespace BriviRen.Services.LocalService.Models
{
    using System;
    using System.Collections.Generic;

    public class RewardHistoryVO
    {
        public string CustomerCode { get; set; }

        public string RefCustomerCode { get; set; }

        public string RewardNumber { get; set; }

        public string ReceiptNumber { get; set; }

        public int Points { get; set; }

        public int RewardStatus { get; set; }

        public DateTime CreateDate { get; set; }

        public DateTime UpdateDate { get; set; }

        /// <summary>
        /// Null until assigned; nothing here creates the list.
        /// </summary>
        public List<string> usedInfo { get; set; }
    }
}
