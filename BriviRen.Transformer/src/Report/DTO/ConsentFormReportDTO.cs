/*
 * Carries the consent-form report as JSON: a sheet with its date range, whose generic base is
 * typed to item rows giving the consenting customer's brand, contact details, counter, staff and
 * the place consent was taken.
 */
using Newtonsoft.Json;
using System;

namespace BriviRen.Transformer.Report.DTO
{
    public class ConsentFormReportDTO : DRBaseListDTO<ConsentFormReportItemDTO>
    {
        /// <summary>
        /// The C# name differs from the key, so "fromDate" binds here. Both range dates are
        /// non-nullable, so an absent key leaves DateTime.MinValue.
        /// </summary>
        [JsonProperty("fromDate")]
        public DateTime ConsentFormDate;
        [JsonProperty("toDate")]
        public DateTime ConsentToDate;
    }

    public class ConsentFormReportItemDTO
    {
        [JsonProperty("brand")]
        public string Brand;
        /// <summary>
        /// Only the consent date is a nullable DateTime. Birthday stays a string, so its text
        /// passes through without date parsing.
        /// </summary>
        [JsonProperty("consentDate")]
        public DateTime? ConsentDate;
        [JsonProperty("email")]
        public string Email;
        [JsonProperty("personalId")]
        public string PersonalId;
        [JsonProperty("ba")]
        public string BA;
        [JsonProperty("membershipLevel")]
        public string MembershipLevel;
        [JsonProperty("customerId")]
        public string CustomerId;
        [JsonProperty("customerName")]
        public string CustomerName;
        [JsonProperty("gender")]
        public string Gender;
        [JsonProperty("birthday")]
        public string Birthday;
        [JsonProperty("telephone")]
        public string Telephone;
        [JsonProperty("altTelephone")]
        public string AltTelephone;
        [JsonProperty("counter")]
        public string Counter;
        [JsonProperty("address")]
        public string Address;
        /// <summary>
        /// The key "consentAt" binds to ConsentForm, not to a field of that name.
        /// </summary>
        [JsonProperty("consentAt")]
        public string ConsentForm;

    }
}
