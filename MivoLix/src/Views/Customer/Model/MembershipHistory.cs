/*
 * Holds a membershipHistoryVO and an expiration date for an MDI tab over ISSMCustomerService. Only
 * ExpirationDate raises a change notification; replacing History notifies nothing, so bindings to
 * it are not told to refresh.
 */
using System;
using BriviRen.Services.CustomerServices;
using BriviRen.WSProxy.WcfCustomerService;
using MivoLix.Views.Common;
using BriviRen.ServicesInterface.MDITab;

namespace MivoLix.Views.Customer.Model
{
	public class MembershipHistory: MDITabViewBase<ISSMCustomerService>
	{
		#region Private fileds
        private membershipHistoryVO history;

        private DateTime expirationDate;

        public membershipHistoryVO History
        {
            get { return history; }
            set { history = value; }
        }

        public DateTime ExpirationDate
        {
            get { return expirationDate; }
            set 
            { 
                expirationDate = value;
                NotifyOfPropertyChange("ExpirationDate");
            }
        }
        #endregion Private fileds

        #region C'tor
        public MembershipHistory()
        {
        }
        #endregion
	}
}
