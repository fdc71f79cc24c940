using System;
using System.Collections.Generic;
using System.Linq;

namespace BriviRen.Services.Models.RoutingPlan
{
    /// <summary>
    /// VisitPlan This class consist data about visit plan
    /// </summary>
    public class VisitPlan : NotifyPropertyChangedBase, ICloneable
    {
        private string id;
        /// <summary>
        /// Id VisitPlan id, not null
        /// </summary>
        public string ID
        {
            get { return id; }
            set
            {
                id = value;
                RaisePropertyChanged("ID");
            }
        }
        
        private string description;
        /// <summary>
        /// Description Visit plan's description, can be null
        /// </summary>
        public string Description
        {
            get { return description; }
            set
            {
                description = value;
                RaisePropertyChanged("Description");
            }
        }

        private DateTime validFrom;
        /// <summary>
        /// ValidFrom Visit plan's valid from
        /// </summary>
        public DateTime ValidFrom
        {
            get { return validFrom; }
            set
            {
                validFrom = value;
                RaisePropertyChanged("ValidFrom");
            }
        }

        private DateTime validTo;
        /// <summary>
        /// ValidTo Visit plan's valid to
        /// </summary>
        public DateTime ValidTo
        {
            get { return validTo; }
            set
            {
                validTo = value;
                RaisePropertyChanged("ValidTo");
            }
        }

        private Status status;
        /// <summary>
        /// Status Visit plan's status, can be null
        /// </summary>
        public Status Status
        {
            get { return status; }
            set
            {
                status = value;
                RaisePropertyChanged("Status");
            }
        }

        private Employee employee;
        /// <summary>
        /// Employee Visit plan's employee, can be null
        /// </summary>
        public Employee Employee
        {
            get { return employee; }
            set
            {
                employee = value;
                RaisePropertyChanged("Employee");
            }
        }

        private IEnumerable<VisitPlanAccountInfo> listAccoutInfo;
        /// <summary>
        /// ListAccoutInfo Collection VisitPlanAccountInfo, can be null
        /// </summary>
        public IEnumerable<VisitPlanAccountInfo> ListAccoutInfo
        {
            get { return listAccoutInfo; }
            set
            {
                listAccoutInfo = value;
                RaisePropertyChanged("ListAccoutInfo");
            }
        }

        /// <summary>
        /// VisitPlan default constructor, Employee and status object is not null
        /// </summary>
        public VisitPlan()
        {
            ID = string.Empty;
            Description = string.Empty;
            // DateTime.Now is read separately for each date, so ValidTo may be a few ticks later
            // than ValidFrom.
            ValidFrom = DateTime.Now;
            ValidTo = DateTime.Now;
            // Status and Employee start as empty objects, so their members can be read without
            // null checks.
            Status = new Status();
            Employee = new Employee();
            ListAccoutInfo = new List<VisitPlanAccountInfo>();
        }
        
        /// <summary>
        /// VisitPlan Constructor
        /// </summary>
        /// <param name="id">Visitplan id, not null</param>
        /// <param name="description">Visit plan's description, can be null</param>
        /// <param name="validFrom">Visit plan's valid from</param>
        /// <param name="validTo">Visit plan's valid to</param>
        /// <param name="status">Visit plan's status, can be null</param>
        /// <param name="employee">Visit plan's employee, can be null</param>
        public VisitPlan(string id, string description, DateTime validFrom, DateTime validTo, Status status, Employee employee)
        {
            ID = id;
            Description = description;
            ValidFrom = validFrom;
            ValidTo = validTo;
            Status = status;
            Employee = employee;
            // This constructor always starts with an empty account list.
            ListAccoutInfo = new List<VisitPlanAccountInfo>();
        }

        /// <summary>
        /// VisitPlan Constructor, Employee and status object is not null
        /// </summary>
        /// <param name="id">Visit plan's id, not null</param>
        /// <param name="description">Visit plan's description, can be null</param>
        /// <param name="validFrom">ValidFrom Visit plan's valid from</param>
        /// <param name="validTo">VisitPlan's valid to</param>
        /// <param name="status">Visit plan's status, can be null</param>
        /// <param name="employee">Visit plan's employee, can be null</param>
        /// <param name="listAccoutInfo">VisitPlanAccountInfo collection</param>
        public VisitPlan(string id, string description, DateTime validFrom, DateTime validTo, Status status, Employee employee, IEnumerable<VisitPlanAccountInfo> listAccoutInfo)
        {
            ID = id;
            Description = description;
            ValidFrom = validFrom;
            ValidTo = validTo;
            Status = status;
            Employee = employee;
            // The given sequence is stored as is, not copied. Later changes to it show through,
            // and a null stays null.
            ListAccoutInfo = listAccoutInfo;
        }

        /// <summary>
        /// VisitPlan Constructor, Employee and Status object is not null
        /// </summary>
        /// <param name="visitPlan">VisitPlan object</param>
        public VisitPlan(VisitPlan visitPlan)
        {
            ID = visitPlan.ID;
            Description = visitPlan.Description;
            ValidFrom = visitPlan.ValidFrom;
            ValidTo = visitPlan.ValidTo;
            // A null Status, Employee or account list on the source stays null in the copy.
            Status = visitPlan.Status == null ? null : (Status)visitPlan.Status.Clone();
            Employee = visitPlan.Employee == null ? null : (Employee)visitPlan.Employee.Clone();
            // ToList copies the sequence but not the VisitPlanAccountInfo items, which stay shared
            // with the source.
            ListAccoutInfo = visitPlan.ListAccoutInfo == null ? null : visitPlan.ListAccoutInfo.ToList();
        }

        /// <summary>
        /// Clone object
        /// </summary>
        /// <returns>Clone result</returns>
        public object Clone()
        {
            // MemberwiseClone also copies the PropertyChanged delegate, so the clone notifies the
            // original's handlers.
            VisitPlan result = (VisitPlan)MemberwiseClone();
            // Status and Employee get their own copies, so edits to the clone do not reach the
            // original. Nulls stay null.
            result.Status = this.Status == null ? null : (Status)this.Status.Clone();
            result.Employee = this.Employee == null ? null : (Employee)this.Employee.Clone();
            // The account list becomes a new List, evaluating a lazy source once, but the
            // VisitPlanAccountInfo items inside are shared with the original.
            result.ListAccoutInfo = ListAccoutInfo == null ? null : ListAccoutInfo.ToList<VisitPlanAccountInfo>();

            return result;
        }
    }
}
