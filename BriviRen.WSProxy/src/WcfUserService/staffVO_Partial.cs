using System.Collections.Generic;

namespace BriviRen.WSProxy.WcfUserService
{
    /// <summary>
    /// Client-side members of staffVO. None of them is part of the XML message: the names and
    /// display texts are built from the served fields, and the enum* code lists are filled only by
    /// local-database queries (UserLocalService) so that they can be filtered in LINQ.
    /// </summary>
    public partial class staffVO
    {
        private IEnumerable<string> _enumCounterCode;
        private IEnumerable<string> _enumTitleCode;
        private IEnumerable<string> _enumBrandCode;

        /// <summary>
        /// "Last First", the order used everywhere staff names are shown; a missing part is left
        /// out rather than leaving a stray space.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public string staffFullName
        {
            get { return string.Format("{0} {1}", this.lastName, this.firstName).Trim(); }
        }

        /// <summary>
        /// "CODE - Last First", as staff are listed in combo boxes.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public string staffCodeName
        {
            get { return string.Format("{0} - {1}", this.staffCode, this.staffFullName); }
        }

        [System.Xml.Serialization.XmlIgnore]
        public string Code
        {
            get { return this.staffCode; }
        }

        [System.Xml.Serialization.XmlIgnore]
        public string Name
        {
            get { return this.staffFullName; }
        }

        [System.Xml.Serialization.XmlIgnore]
        public string DisplayText
        {
            get { return this.staffCodeName; }
        }

        [System.Xml.Serialization.XmlIgnore]
        public IEnumerable<string> enumCounterCode
        {
            get { return _enumCounterCode; }
            set { _enumCounterCode = value; this.RaisePropertyChanged("enumCounterCode"); }
        }

        [System.Xml.Serialization.XmlIgnore]
        public IEnumerable<string> enumTitleCode
        {
            get { return _enumTitleCode; }
            set { _enumTitleCode = value; this.RaisePropertyChanged("enumTitleCode"); }
        }

        [System.Xml.Serialization.XmlIgnore]
        public IEnumerable<string> enumBrandCode
        {
            get { return _enumBrandCode; }
            set { _enumBrandCode = value; this.RaisePropertyChanged("enumBrandCode"); }
        }
    }

    /// <summary>
    /// Client-side criterion of staffSCO: the local staff search matches it against "LAST FIRST".
    /// It is not part of the XML message.
    /// </summary>
    public partial class staffSCO
    {
        private string _fullName;

        [System.Xml.Serialization.XmlIgnore]
        public string FullName
        {
            get { return _fullName; }
            set { _fullName = value; this.RaisePropertyChanged("FullName"); }
        }
    }
}
