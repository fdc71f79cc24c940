using System;
using System.Collections.Generic;
using System.ComponentModel;
using BriviRen.WSProxy.WcfCustomerService;

namespace MivoLix.Views.CRM.ValueObject
{
    /// <summary>
    /// The complaint (customer feedback) as the complaint screens edit it: the customer proxy's
    /// feedbackVO under the names the screens bind, plus the customer's name and telephone shown
    /// beside it and the screen's validation state.
    /// While validte is true, setting a required value records an error and raises hasError;
    /// Revalid re-sets the values that a new complaint must hold.
    /// </summary>
    public class ComplaintVO : feedbackVO, IDataErrorInfo
    {
        private readonly Dictionary<string, string> m_errors = new Dictionary<string, string>();
        private string m_customerName;
        private string m_telephone;
        private string m_storeName;

        /// <summary>
        /// When true, the setters of the required values check them.
        /// </summary>
        public bool validte;

        /// <summary>
        /// Set by a failed check; the screens clear it before each submit.
        /// </summary>
        public bool hasError;

        public ComplaintVO()
        {
        }

        /// <summary>
        /// A complaint being entered now: its notification date is today.
        /// </summary>
        public ComplaintVO(bool p_isNew)
            : this()
        {
            if (p_isNew)
            {
                NotificationReceipt = DateTime.Now;
            }
        }

        public long ComplaintID
        {
            get { return feedbackId; }
            set
            {
                feedbackId = value;
                feedbackIdSpecified = true;
                RaisePropertyChanged("ComplaintID");
            }
        }

        public string CustomerCode
        {
            get { return customerCode; }
            set
            {
                customerCode = value;
                CheckRequired("CustomerCode", value);
                RaisePropertyChanged("CustomerCode");
            }
        }

        public string CustomerName
        {
            get { return m_customerName; }
            set
            {
                m_customerName = value;
                CheckRequired("CustomerName", value);
                RaisePropertyChanged("CustomerName");
            }
        }

        public string Telephone
        {
            get { return m_telephone; }
            set
            {
                m_telephone = value;
                RaisePropertyChanged("Telephone");
            }
        }

        public string StoreCode
        {
            get { return storeCode; }
            set
            {
                storeCode = value;
                RaisePropertyChanged("StoreCode");
            }
        }

        public string StoreName
        {
            get { return m_storeName; }
            set
            {
                m_storeName = value;
                RaisePropertyChanged("StoreName");
            }
        }

        public string AccountableStaff
        {
            get { return accountableStaffCode; }
            set
            {
                accountableStaffCode = value;
                RaisePropertyChanged("AccountableStaff");
            }
        }

        public string AssignedPerson
        {
            get { return assignedStaffCode; }
            set
            {
                assignedStaffCode = value;
                RaisePropertyChanged("AssignedPerson");
            }
        }

        /// <summary>
        /// The date the complaint was received (feedbackVO.receivedDate); null when not given.
        /// </summary>
        public DateTime? NotificationReceipt
        {
            get { return receivedDateSpecified ? receivedDate : (DateTime?)null; }
            set
            {
                receivedDateSpecified = value.HasValue;
                receivedDate = value.HasValue ? value.Value : default(DateTime);
                RaisePropertyChanged("NotificationReceipt");
            }
        }

        /// <summary>
        /// The date the complaint was resolved (feedbackVO.resolvedDate); null when open.
        /// </summary>
        public DateTime? RequestedEnd
        {
            get { return resolvedDateSpecified ? resolvedDate : (DateTime?)null; }
            set
            {
                resolvedDateSpecified = value.HasValue;
                resolvedDate = value.HasValue ? value.Value : default(DateTime);
                RaisePropertyChanged("RequestedEnd");
            }
        }

        public string FeedbackDescription
        {
            get { return description; }
            set
            {
                description = value;
                CheckRequired("FeedbackDescription", value);
                RaisePropertyChanged("FeedbackDescription");
            }
        }

        public string ActionDescription
        {
            get { return actionDescription; }
            set
            {
                actionDescription = value;
                CheckRequired("ActionDescription", value);
                RaisePropertyChanged("ActionDescription");
            }
        }

        public int StatusType
        {
            get { return status; }
            set
            {
                status = value;
                statusSpecified = true;
                RaisePropertyChanged("StatusType");
            }
        }

        /// <summary>
        /// Re-sets the values a complaint must hold, so that with validte on each is checked.
        /// </summary>
        public void Revalid()
        {
            CustomerCode = CustomerCode;
            CustomerName = CustomerName;
            FeedbackDescription = FeedbackDescription;
        }

        private void CheckRequired(string p_property, string p_value)
        {
            if (!validte)
            {
                return;
            }
            if (string.IsNullOrWhiteSpace(p_value))
            {
                m_errors[p_property] = p_property + " is required";
                hasError = true;
            }
            else
            {
                m_errors.Remove(p_property);
            }
        }

        #region IDataErrorInfo
        public string Error
        {
            get { return m_errors.Count > 0 ? string.Join(Environment.NewLine, m_errors.Values) : null; }
        }

        public string this[string p_columnName]
        {
            get
            {
                string error;
                return m_errors.TryGetValue(p_columnName, out error) ? error : null;
            }
        }
        #endregion
    }
}
