/*
 * Bindable row for an inventory check request: a number, a date-time text, association, site,
 * department and sub-department, a numeric type and a status text. Every setter stores the value
 * and raises NotifyOfPropertyChange, even when the value is unchanged, so a grid bound to a list
 * of these refreshes that cell.
 */
using System;
using System.Linq.Expressions;
using Caliburn.Micro;

namespace MivoLix.Views.StockInventory.InventoryCheck.InventoryCheckRequest
{
    public class Request : PropertyChangedBase
    {
        private int _requestNo;
        public int RequestNo
        {
            get { return _requestNo; }
            set { _requestNo = value; NotifyOfPropertyChange(() => RequestNo); }
        }

        /// <summary>
        /// Held as text, so any formatting of the date happens before it is assigned.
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
    }
}
