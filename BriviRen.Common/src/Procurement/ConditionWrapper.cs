/*
 * Builds code and name pairs for replenishment-variance conditions from localized resource texts.
 * GetAll and GetAllSpecial each pass a fixed key set to Get. Get looks the texts up through
 * LanguageManager and splits each one into Code and Name at '-'. DisplayText joins the two back as
 * "Code - Name".
 */
using BriviRen.Language;
using System;
using System.Collections.Generic;
using System.Linq;

namespace BriviRen.Common.Procurement
{
    public class ConditionWrapper
    {
        public string Code { get; set; }

        public string Name { get; set; }

        public string DisplayText
        {
            get
            {
                return string.Format("{0} - {1}", Code, Name);
            }
        }

        public static List<ConditionWrapper> GetAll()
        {
            var theList = new List<string>()
                                          {
                                              "ReplenishmentVariance_A_AMSO",
                                              "ReplenishmentVariance_A_RCD",
                                              "ReplenishmentVariance_A_RLT",
                                              "ReplenishmentVariance_A_SCD",
                                              LanguageKeys.RV_A_MS,
                                              LanguageKeys.RV_A_CS,
                                              LanguageKeys.RV_A_SWH,
                                              LanguageKeys.RV_A_GIT
                                          };

            return Get(theList.ToArray());
        }

        public static List<ConditionWrapper> Get(string[] keys)
        {
            List<string> theList = LanguageManager.GetResources(keys);

            var result = new List<ConditionWrapper>();

            // A null lookup yields an empty list rather than null.
            if (theList == null)
            {
                return result;
            }

            foreach (var item in theList)
            {
                ConditionWrapper wrapper = new ConditionWrapper();
                // Each text needs at least one '-', or the [1] index throws. Only the first two
                // pieces are kept, so "A1 - Out-of-stock" gives Code "A1" and Name "Out".
                wrapper.Code = item.Split('-')[0].Trim();
                wrapper.Name = item.Split('-')[1].Trim();
                result.Add(wrapper);
            }
            return result;

        }

        public static List<ConditionWrapper> GetAllSpecial()
        {
            // Only these two keys, both literal strings, resolved through the same Get path as
            // GetAll.
            var theList = new List<string>()
            {
                "ReplenishmentVariance_A_Product_Class",
                "ReplenishmentVariance_A_Barcode"
            };

            return Get(theList.ToArray());
        }
    }
}
