/*
 * Reads a fixed XML debt file into memory once, when the service is constructed, and answers every
 * later query from that snapshot, so changes made to the file afterwards are not seen. Each query
 * walks the DebtDetail elements under DebtList and copies seven child elements as raw strings into
 * Debt objects. The date-range and quarter filters use monthNameToInt to turn a stored month name
 * into 1 to 12. The list methods return fixed choices for year, month, quarter and type selectors.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;


namespace BriviRen.Services.BalanceServices
{

    public class DebtListServiceImpl : IDebtListService
    {
        /// <summary>
        /// Loaded in the constructor and only read afterwards; every getDeptList overload queries
        /// this one document.
        /// </summary>
        private XDocument xdoc;
        private static string DEPTDATA = "XmlData/Debt/DebtList.xml";

        public DebtListServiceImpl()
        {
            // A missing or malformed file makes the constructor throw, so no instance is created.
            xdoc = XDocument.Load(DEPTDATA);
        }

        public override List<string> getYearList()
        {
            var yearList = new List<string>();
            // Inclusive bounds give 151 entries, from "1900" to "2050".
            for (int i = 1900; i <= 2050; i++)
            {
                yearList.Add(i.ToString());
            }
            return yearList;
        }

        public override List<string> getMonthList()
        {
            var monthList = new List<string>();
            // MonthNames is indexed from 0, so index 0 is January and index 11 is December.
            for (int i = 0; i < 12; i++)
            {
                // Month names are the invariant English names, so they match those monthNameToInt
                // recognises and the stored Month values.
                monthList.Add(CultureInfo.InvariantCulture.DateTimeFormat.MonthNames[i]);
            }
            return monthList;
        }

        public override List<string> getQuarterList()
        {
            var quarterList = new List<string>();
            for (int i = 1; i <= 4; i++)
            {
                // Produces the labels "Quarter 1" to "Quarter 4"; the int overload of getDeptList
                // takes the number, not this label.
                quarterList.Add("Quarter " + i);
            }
            return quarterList;
        }

        public override List<string> getTypeList()
        {
            return new List<string> { "Customer", "Vendor" };
        }

        public override List<Debt> getDeptList()
        {
            var deptList = new List<Debt>();

            // Every DebtDetail needs all seven child elements, because Element returns null for a
            // missing one and reading Value then throws NullReferenceException.
            return xdoc.Elements("DebtList").Elements("DebtDetail").Select(xml => new Debt
            {
                Code = xml.Element("Code").Value,
                Name = xml.Element("Name").Value,
                Address = xml.Element("Address").Value,
                BeginningCredit = xml.Element("BeginningCredit").Value,
                Sales = xml.Element("Sales").Value,
                Return = xml.Element("Return").Value,
                EndCredit = xml.Element("EndCredit").Value

            }).ToList();
        }

        public override List<Debt> getDeptList(string year, string quarter, string month, DateTime? fromDate, DateTime? toDate)
        {
            // The date range applies only when both bounds are given; with either one null, the
            // year/month branch below runs instead and the single bound has no effect.
            if (fromDate != null && toDate != null)
            {
                // Each entry is dated to the first of its month; the lower bound is inclusive and
                // the upper bound exclusive.
                var deptList = xdoc.Elements("DebtList").Elements("DebtDetail")
                    .Where(xml => (
                    (new DateTime(int.Parse(xml.Element("Year").Value), monthNameToInt(xml.Element("Month").Value), 1) >= fromDate) &&
                    (new DateTime(int.Parse(xml.Element("Year").Value), monthNameToInt(xml.Element("Month").Value), 1) < toDate)
                    )).Select(xml => new Debt
                {
                    Code = xml.Element("Code").Value,
                    Name = xml.Element("Name").Value,
                    Address = xml.Element("Address").Value,
                    BeginningCredit = xml.Element("BeginningCredit").Value,
                    Sales = xml.Element("Sales").Value,
                    Return = xml.Element("Return").Value,
                    EndCredit = xml.Element("EndCredit").Value

                }).ToList();

                // Example: fromDate 2020-03-01 and toDate 2020-06-01 keep March, April and May
                // 2020, while an entry for June 2020 is dated 2020-06-01 and is left out. A
                // non-numeric Year makes int.Parse throw, and a Month that monthNameToInt does not
                // recognise gives 0, which makes new DateTime throw. Either failure ends the whole
                // call.
                return deptList;
            }
            else
            {
                // A blank year or month means no filter on that field; otherwise the match is
                // exact and case-sensitive, so month must equal the stored text, such as "March"
                // rather than "march" or "3". With both blank, every entry is returned.
                var deptList = xdoc.Elements("DebtList").Elements("DebtDetail")
                    .Where(xml => (
                     (string.IsNullOrWhiteSpace(year) || xml.Element("Year").Value.Equals(year)) &&
                    (string.IsNullOrWhiteSpace(month) || xml.Element("Month").Value.Equals(month))
                    )).Select(xml => new Debt
                    {
                        Code = xml.Element("Code").Value,
                        Name = xml.Element("Name").Value,
                        Address = xml.Element("Address").Value,
                        BeginningCredit = xml.Element("BeginningCredit").Value,
                        Sales = xml.Element("Sales").Value,
                        Return = xml.Element("Return").Value,
                        EndCredit = xml.Element("EndCredit").Value

                    }).ToList();
                return deptList;
            }
        }

        /// <summary>
        /// English month names are recognised in any letter case; anything else, including null,
        /// gives 0.
        /// </summary>
        public int monthNameToInt(string month)
        {
            // Lower-casing first matters because ToTitleCase leaves all-uppercase words unchanged:
            // "MARCH" becomes "march" and then "March". Surrounding spaces are not trimmed, so "
            // March" falls through to 0.
            switch (month == null ? null : CultureInfo.InvariantCulture.TextInfo.ToTitleCase(month.ToLowerInvariant()))
            {
                case "January": return 1;
                case "February": return 2;
                case "March": return 3;
                case "April": return 4;
                case "May": return 5;
                case "June": return 6;
                case "July": return 7;
                case "August": return 8;
                case "September": return 9;
                case "October": return 10;
                case "November": return 11;
                case "December": return 12;
                default: return 0;
            }
        }

        /// <summary>
        /// The quarter is month / 3 rounded up, using integer arithmetic. May is 5: 5 / 3 = 1, and
        /// 5 % 3 = 2 adds 1, giving quarter 2. March is 3: 3 / 3 = 1 with no remainder, giving
        /// quarter 1. Unrecognised months map to 0 and so match only quarter 0. Entries of all
        /// years are included, and a quarter above 4 or below 0 returns an empty list.
        /// </summary>
        public override List<Debt> getDeptList(int quarter)
        {
            return xdoc.Elements("DebtList").Elements("DebtDetail")
                    .Where(xml => ((monthNameToInt(xml.Element("Month").Value) / 3 + (monthNameToInt(xml.Element("Month").Value) % 3 > 0 ? 1 : 0)) == quarter))
                    .Select(xml => new Debt
                    {
                        Code = xml.Element("Code").Value,
                        Name = xml.Element("Name").Value,
                        Address = xml.Element("Address").Value,
                        BeginningCredit = xml.Element("BeginningCredit").Value,
                        Sales = xml.Element("Sales").Value,
                        Return = xml.Element("Return").Value,
                        EndCredit = xml.Element("EndCredit").Value

                    }).ToList();
        }

    }

    /// <summary>
    /// Holds one DebtDetail's fields as the text read from the file; amounts are not parsed, so
    /// number formatting and arithmetic are left to the caller.
    /// </summary>
    public class Debt
    {
        private string _code;
        private string _name;
        private string _address;
        private string _beginningCredit;
        private string _sales;
        private string _return;
        private string _endCredit;

        public string Code
        {
            set { this._code = value; }
            get { return this._code; }
        }

        public string Name
        {
            set { this._name = value; }
            get { return this._name; }
        }

        public string Address
        {
            set { this._address = value; }
            get { return this._address; }
        }

        public string BeginningCredit
        {
            set { this._beginningCredit = value; }
            get { return this._beginningCredit; }
        }


        public string Sales
        {
            set { this._sales = value; }
            get { return this._sales; }
        }

        public string Return
        {
            set { this._return = value; }
            get { return this._return; }
        }

        public string EndCredit
        {
            set { this._endCredit = value; }
            get { return this._endCredit; }
        }

    }
}
