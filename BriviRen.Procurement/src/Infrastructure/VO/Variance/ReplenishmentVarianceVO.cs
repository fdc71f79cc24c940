/*
 * Holds one replenishment variance for display and editing: its identity, type, status and
 * counter-sharing flag, the raw code arrays for each dimension beside joined display names for
 * them, the excluded items and the rule data. The conversion extensions fill it and read it back.
 */
using System.Windows;
using System.Windows.Data;
using BriviRen.WSProxy.WcfPurchaseService;
using System.Collections.Generic;
using System;

using BriviRen.Common;
using BriviRen.Framework;
using Newtonsoft.Json;
using System.Text;
using BriviRen.WSProxy.WcfMasterDataService;
using BriviRen.WSProxy.WcfInventoryService;
using BriviRen.Common.Procurement;

namespace BriviRen.Procurement.Infrastructure.VO.Variance
{
    public class ReplenishmentVarianceVO
    {
        /// <summary>
        /// Other properties keep their defaults until conversion fills them: numbers are 0, and
        /// arrays, names and excludeItems are null.
        /// </summary>
        public long ID { get; set; }
        public string Name { get; set; }
        public int Type { get; set; }
        public int Status { get; set; }
        public bool AllowCM { get; set; }

        public string BrandName { get; set; }
        public string RegionName { get; set; }
        public string DistributorName { get; set; }
        public string CounterClassName { get; set; }
        public string CounterName { get; set; }

        public string[] brands { get; set; }
        public string[] regions { get; set; }
        public string[] distributors { get; set; }
        public string[] counterClasses { get; set; }
        public string[] counters { get; set; }
        public string[] productBrandCodes { get; set; }

        /// <summary>
        /// Looks up the "statusConverter" application resource on every read and passes Status with
        /// no target type, parameter or culture. If the resource is missing or is not an
        /// IValueConverter, the result is an empty string. If the converter returns something other
        /// than a string, the result is null.
        /// </summary>
        public string StatusName
        {
            get
            {
                var strStatus = string.Empty;
                var converter = Application.Current.Resources["statusConverter"] as IValueConverter;
                if (converter != null)
                {
                    strStatus = converter.Convert(Status, null, null, null) as string;
                }
                return strStatus;
            }

        }


        public List<ExcludeItemVO> excludeItems { get; set; }

        /// <summary>
        /// Starts as an empty rule object, which Transform replaces with the converted service rule
        /// data.
        /// </summary>
        public VarianceRuleVO varianceRuleVO = new VarianceRuleVO();

        /// <summary>
        /// Returns the UTF-8 bytes of the JSON serialization of a new, default VarianceRuleVO.
        /// </summary>
        public static byte[] GetData()
        {
            var AMSO = 50;
            var RLT = 20;

            var ruleData = new VarianceRuleVO();

            var _regularMaster = new ReplenishmentVarianceMasterTypeVO();
            _regularMaster.AMSO = AMSO;
            _regularMaster.MaxF = "RLT";
            _regularMaster.MinF = "CS";
            _regularMaster.RLT = RLT;
            _regularMaster.UseCurrentStockFlag = true;
            _regularMaster.UseMerchandizingStockFlag = true;
            _regularMaster.RepF = "MinF+MaxF";

            return Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(ruleData));
        }

        public ReplenishmentVarianceVO()
        {
            // AllowCM defaults to true only on counter terminals; otherwise it stays false.
            if (BriviRen.Framework.Config.GetInstance.Terminal.ClientType == ClientType.Counter)
            {
                AllowCM = true;

            }

        }
    }
}
