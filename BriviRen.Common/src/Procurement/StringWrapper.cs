/*
 * Wraps one string so it can fill any binding that reads Code, Name or DisplayText. All three
 * return the live value, so setting value changes each of them.
 */
using Caliburn.Micro;

namespace BriviRen.Common.Procurement
{
    public class StringWrapper
    {
        public StringWrapper(string value)
        {
            this.value = value;
        }
        public string value { get; set; }
        public string Code
        {
            get
            {
                return value;
            }
        }
        public string Name
        {
            get
            {
                return value;
            }
        }
        public string DisplayText
        {
            get
            {
                return value;
            }
        }
    }
}
