/*
 * Bindable row for the inventory check request history. It holds the same eight values as Request
 * plus ReportBy. Every setter stores the value and raises NotifyOfPropertyChange without comparing
 * it to the old one, and no value is checked or converted.
 */
using System;
using System.Linq.Expressions;
using Caliburn.Micro;

namespace MivoLix.Views.StockInventory.InventoryCheck
{
    public class RequestHistory : PropertyChangedBase
    {
        private int _requestNo;
        public int RequestNo
        {
            get { return _requestNo; }
            set { _requestNo = value; NotifyOfPropertyChange(() => RequestNo); }
        }

        /// <summary>
        /// Stored as a string, so sorting on it follows text order, not time order.
        /// </summary>
        private string _dateTime;
        public string DateTime
        {
            get { return _dateTime; }
            set { _dateTime = value; NotifyOfPropertyChange(() => DateTime); }
        }

        private string _association;
        public string Association
        {
            get { return _association; }
            set { _association = value; NotifyOfPropertyChange(() => Association); }
        }

        private string _site;
        public string Site
        {
            get { return _site; }
            set { _site = value; NotifyOfPropertyChange(() => Site); }
        }

        private string _department;
        public string Department
        {
            get { return _department; }
            set { _department = value; NotifyOfPropertyChange(() => Department); }
        }

        private string _subDepartment;
        public string SubDepartment
        {
            get { return _subDepartment; }
            set { _subDepartment = value; NotifyOfPropertyChange(() => SubDepartment); }
        }

        private int _type;
        public int Type
        {
            get { return _type; }
            set { _type = value; NotifyOfPropertyChange(() => Type); }
        }

        private string _status;
        public string Status
        {
            get { return _status; }
            set { _status = value; NotifyOfPropertyChange(() => Status); }
        }

        /// <summary>
        /// The only value here that Request lacks.
        /// </summary>
        private string _reportBy;
        public string ReportBy
        {
            get { return _reportBy; }
            set { _reportBy = value; NotifyOfPropertyChange(() => ReportBy); }
        }
    }
}
