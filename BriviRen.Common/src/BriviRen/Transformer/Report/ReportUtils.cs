/*
 * Copies one report parameter into an AbsSCO criteria object, choosing what to set from the
 * parameter's runtime type. Value objects for day, month-to-date, year-to-date, CRM periods,
 * rolling and pivot settings are stored in, or merged into, the matching properties. A string
 * parameter is read as a key followed by a semicolon-separated value list. Each call handles one
 * parameter, so a caller fills the criteria by calling it once per parameter on the same object,
 * and later calls overwrite earlier ones for the same property. Unparsable strings, unknown keys
 * and unrecognised types leave the object unchanged.
 */
using BriviRen.Transformer.Report.SCO;
using BriviRen.Transformer.Report.VO;
using System;
using System.Collections.Generic;
using System.Linq;


namespace BriviRen.Transformer.Report
{
    /// <summary>
    /// Static helper with no state of its own; all state lives in the criteria object passed to
    /// each call.
    /// </summary>
    public class ReportUtils
    {
        /// <summary>
        /// Chuyển các tham số vào SCO
        /// </summary>
        public static void ParseReportSCO(object item, object scoObject)
        {
            // The criteria object must not be null, since GetType is called on it. Only an object
            // whose runtime type is exactly AbsSCO is filled, so an instance of a derived type is
            // left untouched. A null item also changes nothing.
            if (scoObject.GetType() == typeof(AbsSCO) && item != null)
            {

                // Each check below compares the exact runtime type, so at most one branch matches
                // a given item, and where an item is assigned, the item reference itself is
                // stored.
                if (item.GetType() == typeof(ExpValueVO))
                {
                    (scoObject as AbsSCO).ExpValue = (item as ExpValueVO);
                }

                if (item.GetType() == typeof(DayVO))
                {
                    (scoObject as AbsSCO).day = (item as DayVO);
                }

                if (item.GetType() == typeof(MtdVO))
                {
                    // When a month-to-date object already exists, only Month and year are copied
                    // into it, so other fields on that instance survive, such as the day counts
                    // written by a FormatMonthVO. When none exists, the item itself becomes the
                    // stored object, and later FormatMonthVO calls write into that same instance.
                    if ((scoObject as AbsSCO).mtd == null)
                        (scoObject as AbsSCO).mtd = (item as MtdVO);
                    else
                    {
                        (scoObject as AbsSCO).mtd.Month = (item as MtdVO).Month;
                        (scoObject as AbsSCO).mtd.year = (item as MtdVO).year;
                    }
                }

                if (item.GetType() == typeof(YtdVO))
                {
                    // Same merge rule as for month-to-date: an existing year-to-date object keeps
                    // its other fields and only Month and Year are replaced.
                    if ((scoObject as AbsSCO).ytd == null)
                        (scoObject as AbsSCO).ytd = (item as YtdVO);
                    else
                    {
                        (scoObject as AbsSCO).ytd.Month = (item as YtdVO).Month;
                        (scoObject as AbsSCO).ytd.Year = (item as YtdVO).Year;
                    }
                }

                if (item.GetType() == typeof(FormatMonthVO))
                {
                    // A FormatMonthVO may arrive before any period item, so both period objects
                    // are first created empty. A MtdVO or YtdVO arriving afterwards then takes the
                    // in-place update path and keeps these day counts.
                    if ((scoObject as AbsSCO).ytd == null)
                        (scoObject as AbsSCO).ytd = (new YtdVO());
                    if ((scoObject as AbsSCO).mtd == null)
                        (scoObject as AbsSCO).mtd = (new MtdVO());

                    (scoObject as AbsSCO).ytd.DaysOfLastMonth = (item as FormatMonthVO).DaysOfLastMonth;
                    (scoObject as AbsSCO).ytd.DaysOfNextMonth = (item as FormatMonthVO).DaysOfNextMonth;
                    (scoObject as AbsSCO).mtd.DaysOfLastMonth = (item as FormatMonthVO).DaysOfLastMonth;
                    (scoObject as AbsSCO).mtd.DaysOfNextMonth = (item as FormatMonthVO).DaysOfNextMonth;
                }

                if (item.GetType() == typeof(CRMTimeVO))
                {
                    CRMTimeVO tmpCRM = (item as CRMTimeVO);
                    // isMTD chooses the slot: true fills CRMMtd and false fills CRMYtd. Either
                    // slot follows the same merge rule, replacing only month and year on an object
                    // that already exists.
                    if (tmpCRM.isMTD)
                    {
                        if ((scoObject as AbsSCO).CRMMtd == null)
                            (scoObject as AbsSCO).CRMMtd = tmpCRM;
                        else
                        {
                            (scoObject as AbsSCO).CRMMtd.month = tmpCRM.month;
                            (scoObject as AbsSCO).CRMMtd.year = tmpCRM.year;
                        }
                    }
                    else
                    {
                        if ((scoObject as AbsSCO).CRMYtd == null)
                            (scoObject as AbsSCO).CRMYtd = tmpCRM;
                        else
                        {
                            (scoObject as AbsSCO).CRMYtd.month = tmpCRM.month;
                            (scoObject as AbsSCO).CRMYtd.year = tmpCRM.year;
                        }
                    }
                }

                if (item.GetType() == typeof(RollingVO))
                {
                    (scoObject as AbsSCO).RollingVO = item as RollingVO;
                }

                if (item.GetType() == typeof(ExcelPivotVO))
                    (scoObject as AbsSCO).ExcelPivotVO = item as ExcelPivotVO;

                if (item.GetType() == typeof(string))
                {
                    // A string parameter has the form key:value1;value2, so "bd:A;B" sets brand to
                    // ["A", "B"].
                    string content = item as string;
                    if (!string.IsNullOrEmpty(content))
                    {
                        // Only the text between the first and second colon is used as the value
                        // list, so "bd:A:B" yields ["A"]. A string with no colon is ignored.
                        string[] arrKeyValue = content.Split(':');
                        if (arrKeyValue != null && arrKeyValue.Count() > 1)
                        {
                            string key = arrKeyValue[0];
                            string[] arrValue = arrKeyValue[1].Split(';');
                            if (arrValue != null && arrValue.Count() > 0)
                            {
                                // An empty value such as "bd:" splits into a single empty entry
                                // and leaves the object unchanged.
                                if (arrValue.Count() == 1 && string.IsNullOrEmpty(arrValue[0]))
                                    return;

                                // These hold the parsed day counts for the bo and co keys;
                                // TryParse sets them to 0 when parsing fails.
                                int numOfDays = 0;
                                int noOfCounterDay = 0;
                                switch (key)
                                {
                                    case "bd":
                                        (scoObject as AbsSCO).brand = arrValue;
                                        break;
                                    case "as":
                                        (scoObject as AbsSCO).axis = arrValue;
                                        break;
                                    case "fc":
                                        (scoObject as AbsSCO).franchise = arrValue;
                                        break;
                                    case "cy":
                                        (scoObject as AbsSCO).category = arrValue;
                                        break;
                                    case "ct":
                                        (scoObject as AbsSCO).counter = arrValue;
                                        break;
                                    case "ph":
                                        (scoObject as AbsSCO).pharmacy = arrValue;
                                        break;
                                    case "cb":
                                        (scoObject as AbsSCO).counterBrand = arrValue;
                                        break;
                                    case "gn":
                                        (scoObject as AbsSCO).region = arrValue;
                                        break;
                                    case "ba":
                                        (scoObject as AbsSCO).ba = arrValue;
                                        break;
                                    case "mt":
                                        (scoObject as AbsSCO).materialCode = arrValue;
                                        break;
                                    case "up":
                                        (scoObject as AbsSCO).upc = arrValue;
                                        break;
                                    case "bo":
                                        // Substring(3) skips the two-letter key and its colon and
                                        // parses the whole remainder rather than arrValue. "bo:25"
                                        // gives 25, while "bo:5;6" does not parse and gives 0.
                                        int.TryParse(content.Substring(3), out numOfDays);
                                        (scoObject as AbsSCO).baOperatingDays = numOfDays;
                                        break;
                                    case "co":
                                        // Parsed the same way as bo: "co:12" sets 12 counter
                                        // operating days, and unparsable text sets 0.
                                        int.TryParse(content.Substring(3), out noOfCounterDay);
                                        (scoObject as AbsSCO).counterOperatingDays = noOfCounterDay;
                                        break;
                                    case "ap":
                                        (scoObject as AbsSCO).ageGroup = arrValue;
                                        break;
                                    case "voucherType":
                                        if (arrValue == null || arrValue.Length == 0)
                                            return;
                                        // Entries that are not integers are dropped, so
                                        // "voucherType:1;x;3" gives [1, 3].
                                        List<int> arrVoucherType = convertToIntList(arrValue);
                                        (scoObject as AbsSCO).voucherTypes = arrVoucherType.ToArray();
                                        break;
                                    case "vc":
                                        string[] arrStatus = arrValue;
                                        if (arrStatus == null || arrStatus.Length == 0)
                                            return;
                                        // Converted the same way as voucherType: "vc:2;abc" gives
                                        // [2]. A list containing no integers sets vStatus to an
                                        // empty array rather than leaving it unchanged.
                                        List<int> arrStatusInt = convertToIntList(arrStatus);
                                        (scoObject as AbsSCO).vStatus = arrStatusInt.ToArray();
                                        break;
                                    case "ft":
                                        int filter = 0;
                                        // "ft:4" sets filter to 4; unparsable text gives 0.
                                        int.TryParse(content.Substring(3), out filter);
                                        (scoObject as AbsSCO).filter = filter;
                                        break;
                                    // Both range properties receive the same array instance, so a
                                    // change to its elements through one is visible through the
                                    // other.
                                    case "bv":
                                        (scoObject as AbsSCO).BillValueRange = arrValue;
                                        (scoObject as AbsSCO).PointValueRanges = arrValue;
                                        break;
                                    case "cusType":
                                        (scoObject as AbsSCO).CustomerType = arrValue;
                                        break;
                                    case "invType":
                                        (scoObject as AbsSCO).InventoryType = arrValue;
                                        break;
                                    case "fm":
                                        (scoObject as AbsSCO).FranchiseMarketing = arrValue;
                                        break;
                                    case "pn":
                                        (scoObject as AbsSCO).PromotionCode = arrValue;
                                        break;
                                    case "customerClass":
                                        (scoObject as AbsSCO).CustomerClass = arrValue;
                                        break;
                                    case "surveyname":
                                        (scoObject as AbsSCO).SurveyName = arrValue;
                                        break;
                                    case "cusCode":
                                        (scoObject as AbsSCO).CustomerCodes = arrValue;
                                        break;
                                    // Only the first value is kept: "poNumber:P1;P2" sets poNumber
                                    // to "P1".
                                    case "poNumber":
                                        (scoObject as AbsSCO).poNumber = arrValue[0];
                                        break;
                                    // As with poNumber, only the first value is used.
                                    case "doNumber":
                                        (scoObject as AbsSCO).doNumber = arrValue[0];
                                        break;
                                    case "srcStore":
                                        (scoObject as AbsSCO).srcStore = arrValue;
                                        break;
                                    case "desStore":
                                        (scoObject as AbsSCO).desStore = arrValue;
                                        break;
                                    case "srcSufixInventory":
                                        (scoObject as AbsSCO).srcSufixInventory = arrValue;
                                        break;
                                    case "desSufixInventory":
                                        (scoObject as AbsSCO).desSufixInventory = arrValue;
                                        break;
                                    case "transferType":
                                        (scoObject as AbsSCO).transferType = arrValue;
                                        break;
                                    case "sufixInventory":
                                        (scoObject as AbsSCO).sufixInventory = arrValue;
                                        break;
                                    case "consentAt":
                                        (scoObject as AbsSCO).consentAt = arrValue;
                                        break;
                                    case "transactionValue":
                                        (scoObject as AbsSCO).transactionValue = arrValue;
                                        break;
                                    // Unrecognised keys are ignored without error.
                                    default:
                                        break;
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Runs int.TryParse on each string and keeps only the successes, in their original order;
        /// an empty input gives an empty list.
        /// </summary>
        private static List<int> convertToIntList(string[] arrStatus)
        {
            List<int> lst = new List<int>();
            foreach (var item in arrStatus)
            {
                int numI = 0;
                if (int.TryParse(item, out numI))
                    lst.Add(numI);
            }
            return lst;
        }
    }
}
