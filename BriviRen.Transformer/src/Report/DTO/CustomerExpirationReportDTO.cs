/*
 * Maps the point-expiry customer report from JSON: a wrapper with a listItems array of customer
 * rows. Each row holds card and customer codes, name, phones, address parts, profile and skin
 * notes, CRM program, loyalty level, point balances, dates, and the creating counter and staff
 * name.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace BriviRen.Transformer.Report.DTO
{
    public class CustomerExpirationReportDTO : DRBaseDTO
    {
        /// <summary>
        /// danh sách item
        /// </summary>
        [JsonProperty("listItems")]
        public List<PointExpiredCustomerDTO> ItemList;
    }

    /// <summary>
    /// Uses the same JSON keys as CustomerPointDTO for identity, loyalty and points, so the same
    /// payload fields bind to both. It adds card, address, profile and date fields.
    /// </summary>
    public class PointExpiredCustomerDTO
    {
        [JsonProperty("loyaltyCard")]
        public string LoyaltyCard;

        [JsonProperty("customerCode")]
        public string CustomerCode;

        [JsonProperty("lastName")]
        public string LastName;

        [JsonProperty("firstName")]
        public string FirstName;

        [JsonProperty("tel")]
        public string Tel;

        [JsonProperty("tel2")]
        public string Tel2;

        /// <summary>
        /// BirthDate is kept as a string, while the CRM, join and last-visit dates are nullable
        /// DateTime values that stay null when their key is missing or null.
        /// </summary>
        [JsonProperty("birthDate")]
        public string BirthDate;

        [JsonProperty("region")]
        public string Region;

        [JsonProperty("country")]
        public string Country;

        [JsonProperty("province")]
        public string Province;

        [JsonProperty("district")]
        public string District;

        [JsonProperty("ward")]
        public string Ward;

        [JsonProperty("street")]
        public string Street;

        /// <summary>
        /// The address arrives both in parts (region through addNo) and as one address string.
        /// Neither is built from the other here.
        /// </summary>
        [JsonProperty("addNo")]
        public string AddNo;

        [JsonProperty("address")]
        public string Address;

        [JsonProperty("email")]
        public string Email;

        [JsonProperty("facebook")]
        public string Facebook;

        [JsonProperty("sex")]
        public string Sex;

        [JsonProperty("customerGroup")]
        public string CustomerGroup;

        [JsonProperty("note")]
        public string Note;

        /// <summary>
        /// The key "typeOfSkin" binds to SkinType, and "referBy" below binds to ReferrerBy, so
        /// search by the JSON key when tracing a field.
        /// </summary>
        [JsonProperty("typeOfSkin")]
        public string SkinType;

        [JsonProperty("skinConcern")]
        public string SkinConcern;

        [JsonProperty("allergies")]
        public string Allergies;

        [JsonProperty("crmProgram")]
        public string CrmProgram;

        [JsonProperty("loyaltyLevel")]
        public string LoyaltyLevel;

        /// <summary>
        /// Point balances are non-nullable decimals, so an absent key reads as 0.
        /// </summary>
        [JsonProperty("accumulatePoint")]
        public decimal TotalAccumulationPts;

        [JsonProperty("yearAccumulatePoint")]
        public decimal AccumulationPtsInYear;

        [JsonProperty("redeemPoint")]
        public decimal RedeemPts;

        [JsonProperty("actualPts")]
        public decimal ActualPts;

        [JsonProperty("expiredDate")]
        public DateTime? CRMExpiredDate;

        [JsonProperty("crmJoinDate")]
        public DateTime? CRMJoinDate;

        [JsonProperty("createdCounter")]
        public string CreatedCounter;

        [JsonProperty("sourceOrigin")]
        public string SourceOrigin;

        [JsonProperty("referBy")]
        public string ReferrerBy;

        [JsonProperty("joinDate")]
        public DateTime? JoinDate;

        /// <summary>
        /// The key "lastVisitedDate" binds to LastDayVisited.
        /// </summary>
        [JsonProperty("lastVisitedDate")]
        public DateTime? LastDayVisited;


        [JsonProperty("baName")]
        public string BaName;
    }
}
