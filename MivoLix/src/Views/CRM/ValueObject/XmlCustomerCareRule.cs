using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;

namespace MivoLix.Views.CRM.ValueObject
{
    /// <summary>
    /// XmlData/CRM/CustomerCareRuleData.xml: the customer-care rules the rule list shows.
    /// </summary>
    [XmlRoot("XmlCustomerCareRule")]
    public class XmlCustomerCareRule
    {
        /// <summary>
        /// The file the rule list reads, relative to the program's working folder as the list
        /// opens it.
        /// </summary>
        public const string FilePath = "XmlData/CRM/CustomerCareRuleData.xml";

        /// <summary>
        /// Codes of new rules: this prefix and a three-digit number, e.g. "CCR001".
        /// </summary>
        private const string CodePrefix = "CCR";

        [XmlArray("CustomerCareRuleList")]
        [XmlArrayItem("CustomerCareRule")]
        public CustomerCareRuleVO[] CustomerCareRuleList { get; set; }

        /// <summary>
        /// Stores the rule in the file: it replaces the rule that has its code, or is added at the
        /// end. A rule without a code gets the next free number, e.g. "CCR002" after "CCR001".
        /// </summary>
        public static void SaveRule(CustomerCareRuleVO p_rule)
        {
            XmlSerializer serializer = new XmlSerializer(typeof(XmlCustomerCareRule));
            XmlCustomerCareRule data;
            using (FileStream file = new FileStream(FilePath, FileMode.Open))
            {
                data = (XmlCustomerCareRule)serializer.Deserialize(file);
            }

            List<CustomerCareRuleVO> rules = new List<CustomerCareRuleVO>();
            if (data != null && data.CustomerCareRuleList != null)
            {
                rules.AddRange(data.CustomerCareRuleList);
            }

            if (string.IsNullOrEmpty(p_rule.Code))
            {
                int last = 0;
                foreach (CustomerCareRuleVO rule in rules)
                {
                    int number;
                    if (rule.Code != null && rule.Code.StartsWith(CodePrefix) && int.TryParse(rule.Code.Substring(CodePrefix.Length), out number) && number > last)
                    {
                        last = number;
                    }
                }
                p_rule.Code = CodePrefix + (last + 1).ToString("000");
            }

            int index = rules.FindIndex(x => x.Code == p_rule.Code);
            if (index >= 0)
            {
                rules[index] = p_rule;
            }
            else
            {
                rules.Add(p_rule);
            }

            XmlCustomerCareRule result = new XmlCustomerCareRule();
            result.CustomerCareRuleList = rules.ToArray();
            using (FileStream file = new FileStream(FilePath, FileMode.Create))
            {
                serializer.Serialize(file, result);
            }
        }
    }
}
