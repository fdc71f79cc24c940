using System;

namespace BriviRen.WSProxy.WcfCustomerService
{
    /// <summary>
    /// Client-side display fields of the customer lists and exports. None of them is part of
    /// the XML message: they are filled or derived on the client from the service fields.
    /// </summary>
    public partial class customerVO
    {
        private string _membershipName;
        /// <summary>
        /// Level name shown in the customer lists, copied from currentLevel.membershipLevelVO.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public string MembershipName
        {
            get { return this._membershipName; }
            set
            {
                this._membershipName = value;
                this.RaisePropertyChanged("MembershipName");
            }
        }

        private string _membershipLevel;
        [System.Xml.Serialization.XmlIgnore]
        public string MembershipLevel
        {
            get { return this._membershipLevel; }
            set
            {
                this._membershipLevel = value;
                this.RaisePropertyChanged("MembershipLevel");
            }
        }

        private string _calculationDate;
        /// <summary>
        /// Date text (dd/MM/yyyy) from which the points are counted.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public string CalculationDate
        {
            get { return this._calculationDate; }
            set
            {
                this._calculationDate = value;
                this.RaisePropertyChanged("CalculationDate");
            }
        }

        private string _expirationDate;
        /// <summary>
        /// Expiry text (dd/MM/yyyy) of the current membership level.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public string ExpirationDate
        {
            get { return this._expirationDate; }
            set
            {
                this._expirationDate = value;
                this.RaisePropertyChanged("ExpirationDate");
            }
        }

        private decimal _actualPts;
        /// <summary>
        /// Points left to spend, copied from currentLevel.remainPoints.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public decimal ActualPts
        {
            get { return this._actualPts; }
            set
            {
                this._actualPts = value;
                this.RaisePropertyChanged("ActualPts");
            }
        }

        private decimal _accumulationPts;
        /// <summary>
        /// Points gathered in the level, copied from currentLevel.accumulationPoints.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public decimal AccumulationPts
        {
            get { return this._accumulationPts; }
            set
            {
                this._accumulationPts = value;
                this.RaisePropertyChanged("AccumulationPts");
            }
        }

        private DateTime _joinDate;
        /// <summary>
        /// Join date shown in the advanced search result, copied from joinDate.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public DateTime JoinDate
        {
            get { return this._joinDate; }
            set
            {
                this._joinDate = value;
                this.RaisePropertyChanged("JoinDate");
            }
        }

        /// <summary>
        /// Start of the current membership level; null without a level or a start date.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public DateTime? EffectedDate
        {
            get
            {
                if (this.currentLevel == null || !this.currentLevel.effectedDateSpecified)
                {
                    return null;
                }
                return this.currentLevel.effectedDate;
            }
        }

        /// <summary>
        /// End of the current membership level; null without a level or an expiry date.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public DateTime? ExpiredDate
        {
            get
            {
                if (this.currentLevel == null || !this.currentLevel.expiredDateSpecified)
                {
                    return null;
                }
                return this.currentLevel.expiredDate;
            }
        }

        /// <summary>
        /// Last, middle and first name joined by spaces, the Vietnamese order; fullName when
        /// none of the parts is filled in.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public string FullName
        {
            get
            {
                string name = JoinFilled(" ", this.lastName, this.middleName, this.firstName);
                return name.Length > 0 ? name : this.fullName;
            }
        }

        /// <summary>
        /// Street, ward, district and province joined by ", ", skipping the empty parts.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public string FullAddress
        {
            get { return JoinFilled(", ", this.street, this.ward, this.district, this.province); }
        }

        private string _counterCodeName;
        /// <summary>
        /// Counter shown in the exports; the store code when nothing else is set.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public string CounterCodeName
        {
            get { return this._counterCodeName ?? this.storeCode; }
            set
            {
                this._counterCodeName = value;
                this.RaisePropertyChanged("CounterCodeName");
            }
        }

        /// <summary>
        /// Responsible BA as "code - name", or the code alone when the name is not known.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public string BACodeName
        {
            get
            {
                if (string.IsNullOrEmpty(this.baName))
                {
                    return this.baCode;
                }
                return this.baCode + " - " + this.baName;
            }
        }

        private static string JoinFilled(string separator, params string[] parts)
        {
            System.Collections.Generic.List<string> filled = new System.Collections.Generic.List<string>();
            foreach (string part in parts)
            {
                if (!string.IsNullOrWhiteSpace(part))
                {
                    filled.Add(part.Trim());
                }
            }
            return string.Join(separator, filled);
        }
    }
}
