/*
 * Static procurement helpers. They read properties and set the "Specified" flags by reflection,
 * build a per-user temp file path, and cache items in MasterData.CounterDictionary. They look up a
 * counter's distributor through the inventory service to choose an export service and to check
 * counter selections. They flatten variance items into a parent/child list and compute stock
 * coverage. CalculationFinalSitDay and CalculateParametter share one SIT formula, which counts the
 * days left up to day 31 of the month. A WPF converter turns purchase request status numbers into
 * labels.
 */
using System;
using System.ComponentModel.Composition;
using System.Linq;
using Caliburn.Micro;
using BriviRen.Framework;
using BriviRen.Procurement.Infrastructure.VO.PurchasingRequest;
using BriviRen.Procurement.Infrastructure.VO.Variance;
using BriviRen.Procurement.Services;
using BriviRen.Security;
using BriviRen.Services.InventoryServices;
using BriviRen.UserCtrls.DialogHelper;
using BriviRen.WSProxy.WcfInventoryService;
using inventoryVO = BriviRen.WSProxy.WcfInventoryService.inventoryVO;
using Microsoft.Practices.EnterpriseLibrary.Logging;
using System.Windows.Data;
using System.Globalization;
using Omu.ValueInjecter;
using System.IO;
using System.Collections.Generic;
using BriviRen.Procurement.Infrastructure.VO.PurchasingPlanning;
namespace BriviRen.Procurement.Infrastructure.Utils
{
    public class ProcurementUtils
    {
        /// <summary>
        /// Reads a public property by name through reflection. An unknown name makes GetProperty
        /// return null, so the following GetValue call throws.
        /// </summary>
        public static object GetProperty(object targetObj, string propertyName)
        {
            return targetObj.GetType().GetProperty(propertyName).GetValue(targetObj, null);
        }

        /// <summary>
        /// Cached once built. It stays null while the security service can't be resolved, so the
        /// getter tries again on each read.
        /// </summary>
        private static string _pivotFileName;
        
        public static string PivotFileName
        {
            get
            {
                if (string.IsNullOrEmpty(_pivotFileName))
                {
                    CALDAVIOSecurityService securityService = CALDAVIOUnityContainer.Current.GetInstance<CALDAVIOSecurityService>();
                    if (securityService != null)
                    {
                        // Builds <current directory>/temp/<StaffCode>__dataGrid.xml and creates
                        // the temp folder if needed. For staff code A1 the path ends in
                        // temp/A1__dataGrid.xml.
                        _pivotFileName = string.Format("{0}/temp", Directory.GetCurrentDirectory());
                        if (!Directory.Exists(_pivotFileName))
                        {
                            Directory.CreateDirectory(_pivotFileName);
                        }
                        _pivotFileName += string.Format("/{0}__dataGrid.xml", securityService.CurrentUser.StaffCode);
                    }
                }
                return _pivotFileName;
            }
        }



        /// <summary>
        /// Replaces any existing entry under the key. A null or empty key is ignored without error.
        /// </summary>
        public static void PutCounterDictionary(string key, PRItemVO value)
        { 
            if(string.IsNullOrEmpty(key))
            {
                return;
            }
            if (MasterData.CounterDictionary.ContainsKey(key))
            {
                MasterData.CounterDictionary.Remove(key);
            }
            MasterData.CounterDictionary.Add(key, value);
        }

        /// <summary>
        /// Uses the item's counterAbb as the key, so it throws if value is null.
        /// </summary>
        public static void PutCounterDictionary(PRItemVO value)
        {
            PutCounterDictionary(value.counterAbb, value);
        }


        /// <summary>
        /// Trims the key before the lookup, while the put methods store keys exactly as given.
        /// Returns null for a null, empty or unknown key.
        /// </summary>
        public static PRItemVO GetCounterDictionary(string key)
        {
            if (!string.IsNullOrEmpty(key))
            {
                key = key.Trim();
                if (MasterData.CounterDictionary.ContainsKey(key))
                {
                    return MasterData.CounterDictionary[key];
                }
            }
            return null;
        }

        /// <summary>
        /// Sets every public property whose name ends in "Specified" to true. A property that can't
        /// take a bool throws, and that exception is swallowed, so such properties are skipped.
        /// </summary>
        public static void SetSpecificValue(object vo)
        {
            var ppropList = from x in vo.GetType().GetProperties() where x.Name.EndsWith("Specified") select x;
            foreach (var x in ppropList)
            {
                try
                {
                    x.SetValue(vo, true, null);
                }
                catch { }
            }
        }


        /// <summary>
        /// Joins two labels with " - ", or falls back to whichever one is non-empty. ("C1","Main")
        /// gives "C1 - Main", ("","Main") gives "Main", and two null or empty inputs give an empty
        /// string.
        /// </summary>
        public static string GetReturn(string a, string b)
        {
            string c = string.Empty;

            if (string.IsNullOrEmpty(a) && string.IsNullOrEmpty(b))
            {
                c = string.Empty;
            }
            else
            {
                if (string.IsNullOrEmpty(a))
                {
                    c = b;
                }
                else
                {
                    if (string.IsNullOrEmpty(b))
                    {
                        c = a;
                    }
                    else
                    {
                        c = a + " - " + b;
                    }
                }
            }

            return c;
        }

        /// <summary>
        /// Flattens variance items into a parent/child list. For each region and counter, the
        /// counter's first item becomes a summary node. Each item that has a region also gets a
        /// fresh child copy, built from the first item seen with its Name. Example: region S,
        /// counter C1, items a (Name X) and b (Name Y). The output is copies of X and Y with IDs 6
        /// and 7 and ParentID 5, followed by a itself with ID 5 and the south parent ID.
        /// </summary>
        public static List<VarianceProgramItemVO> Paging(List<VarianceProgramItemVO> sources) {
            List<VarianceProgramItemVO> results = new List<VarianceProgramItemVO>();
            Dictionary<string, VarianceProgramItemVO> masters = new Dictionary<string, VarianceProgramItemVO>();
            var queryRegion = from s in sources group s by s.regionCode into g select g;
            // IDs increase from 5 in the order nodes are created, and summary and child nodes draw
            // from the same counter across all regions.
            int id = 5;
            for (int i = 0; i < queryRegion.Count(); i++)
            {
                //For region node.
                var queryRegionNode = queryRegion.ElementAt(i);
                //Insert Master Variance into Dictionary with first item.
                foreach (var parent in queryRegionNode)
                {
                    // The masters dictionary lasts across regions, so a Name's template is the
                    // first item with that Name in any region processed so far. It is copied
                    // before that region's items are modified.
                    if (!masters.ContainsKey(parent.Name))
                    {
                        masters.Add(parent.Name, (VarianceProgramItemVO)new VarianceProgramItemVO().InjectFrom(parent));
                    }
                }
                //Group With Counter
                var childERs = from r in queryRegionNode group r by r.counterCode into g select g;
                foreach (var counterWrapperERValue in childERs)
                {
                    // The summary node is the caller's own first item of the group. It is modified
                    // in place and added to the results; it is not a copy.
                    VarianceProgramItemVO regionNode = counterWrapperERValue.First();
                    regionNode.ID = id;
                    id++;

                    // Only "S" and "N" have their own parents; every other region code goes to the
                    // center parent.
                    if (regionNode.regionCode.Equals("S"))
                    {
                        regionNode.ParentID = Constants.PARENT_ID_SOUTH;
                    }
                    else if (regionNode.regionCode.Equals("N"))
                    {
                        regionNode.ParentID = Constants.PARENT_ID_NORTH;
                    }
                    else
                    {
                        regionNode.ParentID = Constants.PARENT_ID_CENTER;
                    }


                    foreach (var child in counterWrapperERValue)
                    {
                        // Items with an empty region code produce no child, but such an item can
                        // still be the summary node of its group.
                        if (!string.IsNullOrEmpty(child.regionCode))
                        {
                            VarianceProgramItemVO counterChildNode = new VarianceProgramItemVO();
                            counterChildNode.InjectFrom(masters[child.Name]);
                            counterChildNode.ParentID = regionNode.ID;
                            counterChildNode.ID = id;
                            counterChildNode.counterCode = string.Empty;
                            counterChildNode.counterName = string.Empty;
                            if (counterChildNode.isSpecial)
                            {
                                counterChildNode.Type = "Special";
                                // A special child takes its rational from the first item in this
                                // counter group whose Code equals the template's Code.
                                counterChildNode.rational = counterWrapperERValue.Where(s => s.Code.Equals(counterChildNode.Code)).FirstOrDefault().rational;
                                counterChildNode.specialVarianceCode = child.specialVarianceCode;
                                counterChildNode.specialVarianceName = child.specialVarianceName;
                            }
                            else
                            {
                                counterChildNode.Type = "Master";
                                counterChildNode.rational = null;
                                counterChildNode.specialVarianceCode = child.specialVarianceCode;
                                counterChildNode.masterVarianceName = child.masterVarianceName;
                                counterChildNode.minF = child.minF;
                                counterChildNode.maxF = child.maxF;
                                counterChildNode.repF = child.repF;
                            }
                            id++;
                            results.Add(counterChildNode);
                        }
                    }
                    // The summary's rational is the group total, taken after the children have
                    // read their own values. Sum skips null rationals, and a total of zero is then
                    // stored as null.
                    regionNode.rational = counterWrapperERValue.Sum(x => x.rational);

                    if (!regionNode.rational.HasValue || regionNode.rational.Value == (decimal)0.0)
                    {
                        regionNode.rational = null;
                    }

                    // The summary node's variance and formula fields are cleared, so only the
                    // children carry them.
                    regionNode.masterVarianceCode = 0;
                    regionNode.masterVarianceName = string.Empty;
                    regionNode.specialVarianceCode = 0;
                    regionNode.specialVarianceName = string.Empty;
                    regionNode.minF = string.Empty;
                    regionNode.maxF = string.Empty;
                    regionNode.repF = string.Empty;

                    results.Add(regionNode);
                }
            }
            return results;
        }

        /// <summary>
        /// Looks up the export service registered under the counter's distributor code in upper
        /// case. It shows an error dialog and returns null when the distributor or the matching
        /// service is missing.
        /// </summary>
        public static IExportService GetExportServiceByDistributor(string counterCode)
        {
            string distributor = GetDistributor(counterCode);
            if (string.IsNullOrEmpty(distributor))
            {
                DialogHelper.ShowErrorMessage("No distributor found");
                return null;
            }
            IExportService exportService = Caliburn.Micro.IoC.Get<IExportService>(distributor.ToUpper());
            if (exportService == null)
            {
                DialogHelper.ShowErrorMessage("No export service match with distributor: " + distributor.ToUpper());
                return null;
            }
            return exportService;
        }

        /// <summary>
        /// Searches the non-deleted inventories whose inventoryType equals 1 for this one counter
        /// code. Returns the first match's distributor code, or an empty string when nothing
        /// matches.
        /// </summary>
        public static string GetDistributor(string counterCode)
        {
            ISSMInventoryService inventoryService = CALDAVIOUnityContainer.Current.GetInstance<ISSMInventoryService>();
            inventorySCO inventorySCO = new inventorySCO();
            inventorySCO.deleteFlag = false;
            inventorySCO.deleteFlagSpecified = true;
            inventorySCO.inventoryType = new searchNumberVO { eq = 1d, eqSpecified = true };
            inventorySCO.inventoryCodes = new string[] { counterCode };
            inventoryVO[] inventoryVOArray = inventoryService.searchInventory(inventorySCO);
            string resultDistCode = string.Empty;
            if (inventoryVOArray != null && inventoryVOArray.Any())
            {
                resultDistCode = inventoryVOArray.First().distributorCode;
            }
            return resultDistCode;
        }


        /// <summary>
        /// Calls GetDistributor once per counter, so each counter costs one service call, and
        /// checks that every result equals the first. Expects at least one counter, because
        /// ElementAt(0) throws on an empty list.
        /// </summary>
        public static bool ValidateSameDistributor(List<string> counterCodes)
        {
            List<string> distributors = new List<string>();
            foreach (string counter in counterCodes)
            {
                string dist = GetDistributor(counter);
                distributors.Add(dist);
            }
            string firstDist = distributors.ElementAt(0);
            return distributors.All(x => x.Equals(firstDist));
        }

        /// <summary>
        /// True only when all counters share one distributor and all counter codes are identical.
        /// ["C1","C1"] passes, while ["C1","C2"] fails even with the same distributor.
        /// </summary>
        public static bool ValidateElredexTemplate(List<string> counterCodes)
        {
            bool IsElredex = false;
            IsElredex = ProcurementUtils.ValidateSameDistributor(counterCodes);
            if (IsElredex)
            {
                string firstCounter = counterCodes.First();
                IsElredex = counterCodes.All(x => x.Equals(firstCounter));
            }
            return IsElredex;
        }

  


        /// <summary>
        /// A violation means the final SIT day falls outside the inclusive range minDay..maxDay.
        /// With minDay 10, maxDay 20 and a result of 25, it returns true.
        /// </summary>
        public static bool CalculationViolation(PRItemDetailVO item)
        {
            decimal FSit = CalculationFinalSitDay(item);
            return !(item.minDay <= FSit && FSit <= item.maxDay);
        }

        /// <summary>
        /// Turns quantities into values with price, projects the SIT value to month end, and
        /// expresses it in days of average value minus rlt. Example on day 16: avgQty 9.2 and price
        /// 2 give 20; realQty 5 gives 10; with no approval, request 15 gives 30. SIT is 10 + 30 −
        /// 20 × 15/30 = 30, so the result is 30/20 × 30 − rlt 5 = 40. The result depends on today's
        /// date.
        /// </summary>
        public static decimal CalculationFinalSitDay(PRItemDetailVO item)
        {
            // The average quantity is rounded up before pricing, so 9.2 counts as 10.
            decimal max3SO = Math.Ceiling(item.avgQty) * item.price;
            decimal gitValue = item.realQty * item.price;
            // The approved quantity takes precedence. The requested quantity is used only while
            // the approved quantity is zero.
            decimal syValue = ((item.approvedQty != 0 ? item.approvedQty : item.requestQty) * item.price);
            var FSitValue = gitValue + syValue - max3SO * ((decimal.Parse("31") - DateTime.Now.Day) / (decimal)30);
            // A zero average value returns 0 instead of dividing, and rlt is not subtracted in
            // that case.
            if (max3SO != 0)
            {
                return ((FSitValue / max3SO) * (decimal)30) - item.rlt;
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// Copies the planning item's price, quantities and rlt into a temporary purchase request
        /// item, so the same formula applies to both.
        /// </summary>
        public static decimal CalculationFinalSitDay(PPItemDetailVO x)
        {
            PRItemDetailVO temp = new PRItemDetailVO();
            temp.price = x.price;
            temp.realQty = x.realQty;
            temp.avgQty = x.averageQty;
            // The proposed quantity is used as the requested quantity.
            temp.requestQty = x.proposedQty;
            temp.rlt = x.rlt;
            return ProcurementUtils.CalculationFinalSitDay(temp);
        }


        /// <summary>
        /// Computes the order value from the tuples. SIT and coverage days then follow from
        /// defaultSitValue, defaultAverage3MSOValue and the request day, which is today unless one
        /// is given. Example outside VALVORIA: stock 100, order 30, average 60, request day 11, rlt
        /// 7. SIT is 100 + 30 − 60 × 20/30 = 90, final coverage is 90/60 × 30 − 7 = 38, and
        /// coverage is 100/60 × 30 = 50.
        /// </summary>
        public static Dictionary<ParametterType, decimal> CalculateParametter(List<Tuple<decimal,decimal,decimal>> information, decimal rlt, decimal defaultSitValue = (decimal)0.0, decimal defaultAverage3MSOValue = (decimal)0.0, DateTime? defaultRequestedDate = null, decimal saleOutTarget = (decimal)0)
        {
            decimal orderValue = (decimal)0.0;
            DateTime requestDate = DateTime.Now;
            decimal finalSitValue = (decimal)0.0;
            decimal stockCoverageDay = (decimal)0.0;
            decimal stockCoverageDayFinal = (decimal)0.0;
            if (defaultRequestedDate != null)
            {
                requestDate = defaultRequestedDate.Value;
            }   
            // With null or empty information every result stays 0, and rlt is not subtracted even
            // outside VALVORIA.
            if (information != null && information.Any())
            {
                // Sums Item1 × Item3 unless every Item1 is zero, in which case it sums Item2 ×
                // Item3. (0,4,2.5),(0,2,10) gives 30, but (3,4,2.5),(0,2,10) gives 7.5.
                if (information.All(x => x.Item1 == 0))
                {
                    orderValue = information.Sum(x => x.Item2 * x.Item3);
                }
                else
                {
                    orderValue = information.Sum(x => x.Item1 * x.Item3);
                }
                //SIT(Value) = Stock + Order Value – [Max 3SO Value * (31 - Request Day)/30]
                finalSitValue = defaultSitValue + orderValue - defaultAverage3MSOValue * ((decimal.Parse("31") - requestDate.Day) / (decimal)30);
                // The VALVORIA division does not subtract rlt from the final coverage. The other
                // divisions do, even when the average is zero.
                if (Config.GetInstance.Terminal.Division.Equals("VALVORIA"))
                {
                    if (defaultAverage3MSOValue != 0)
                    {
                        stockCoverageDayFinal = finalSitValue / defaultAverage3MSOValue * (decimal)30;
                        stockCoverageDay = defaultSitValue / defaultAverage3MSOValue * (decimal)30;
                    }
                    else
                    {
                        stockCoverageDay = 0;
                        stockCoverageDayFinal = 0;
                    }
                }
                else
                {
                    if (defaultAverage3MSOValue != 0)
                    {
                        stockCoverageDayFinal = (finalSitValue / defaultAverage3MSOValue) * (decimal)30 - rlt;
                        stockCoverageDay = (defaultSitValue / defaultAverage3MSOValue) * (decimal)30;
                    }
                    else
                    {
                        stockCoverageDay = 0;
                        stockCoverageDayFinal = (decimal)0.0 - rlt;
                    }
                }
            }
            // All four keys are always present, so callers can index the result without checking.
            Dictionary<ParametterType, decimal> resultDict = new Dictionary<ParametterType, decimal>();
            resultDict.Add(ParametterType.ORDER_VALUE, orderValue);
            resultDict.Add(ParametterType.FINAL_SIT_VALUE, finalSitValue);
            resultDict.Add(ParametterType.STOCK_COVERAGE_DAY, stockCoverageDay);
            resultDict.Add(ParametterType.STOCK_COVERAGE_DAY_FINAL, stockCoverageDayFinal);
            return resultDict;
        }

    }
    /// <summary>
    /// Maps status numbers 0 to 5 to display labels, and any other integer gives an empty string. A
    /// value that is not a boxed int fails the cast, is logged under "Procurement", and also gives
    /// an empty string.
    /// </summary>
    [Export("prStatusConverter")]
    public class PRStatusConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            string prStatus = string.Empty;
            try
            {
                int index = (int)value;
                switch (index)
                {
                    case 0:
                        prStatus = "Open";
                        break;
                    case 1:
                        prStatus = "Waiting For Approval";
                        break;
                    case 2:
                        prStatus = "Approved";
                        break;
                    case 3:
                        prStatus = "Partial Approved";
                        break;
                    case 4:
                        prStatus = "Rejected";
                        break;
                    case 5:
                        prStatus = "Closed";
                        break;
                }
            }
            catch (Exception ex)
            {
                Logger.Write(ex, "Procurement");
            }
            return prStatus;
        }

        /// <summary>
        /// Returns a new plain object, not a status number, whatever label it receives.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return new object();
        }
    }
}
