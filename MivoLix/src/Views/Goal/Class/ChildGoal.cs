/*
 * Bindable row for one child goal in a goal tree. Each property stores its value and, except
 * ChildID, raises a property-changed notification under its own name through RaisePropertyChanged
 * from NotifyPropertyChangedBase. Metric values such as Target, Actual and PercentageAchieved are
 * held as text, so no parsing or formatting happens here. Instances are also the items that
 * ChildGoalList serializes with XmlSerializer, which writes each public read/write property as an
 * element.
 */
using BriviRen.Services.Models;
using System;
using System.Collections.Generic;

namespace MivoLix.Views.Goal.Class
{
    public class ChildGoal : NotifyPropertyChangedBase
    {
        /// <summary>
        /// A selection flag; nothing in the class reacts to it, and as a public property it is
        /// written to XML as well.
        /// </summary>
        private bool _isChecked;
        public bool IsChecked
        {
            get
            {
                return _isChecked; }
            set
            {
                _isChecked = value;
                this.RaisePropertyChanged("IsChecked");
            }
        }

        private String _id;
        /// <summary>
        /// The identifier is kept as a string; nothing here checks that it is unique or non-empty.
        /// </summary>
        public String ID
        {
            get
            {
                return _id;
            }
            set
            {
                this._id = value;
                this.RaisePropertyChanged("ID");
            }
        }
        /// <summary>
        /// Name accepts null or empty without checks, like every string property here.
        /// </summary>
        private String name;
        public String Name
        {
            get
            {
                return this.name;
            }
            set
            {
                this.name = value;
                this.RaisePropertyChanged("Name");
            }
        }
        /// <summary>
        /// ParentID and ParentGoal are separate strings set independently; neither is derived from
        /// the other.
        /// </summary>
        private String parentID;
        public String ParentID
        {
            get {
                return parentID;
            }
            set
            {
                this.parentID = value;
                this.RaisePropertyChanged("ParentID");
            }
        }
        

        private String _goalOwner;
        /// <summary>
        /// GoalOwner and Manager are stored as text, with no lookup against any user list.
        /// </summary>
        public String GoalOwner
        {
            get
            {
                return _goalOwner;
            }
            set
            {
                _goalOwner = value;
                this.RaisePropertyChanged("GoalOwner");
            }
        }

        private String _manager;
        public String Manager
        {
            get
            {
                return _manager;
            }
            set
            {
                _manager = value;
                this.RaisePropertyChanged("Manager");
            }
        }

        private String _target;
        /// <summary>
        /// Target, StretchTarget, Actual and PercentageAchieved are free text, so a value like
        /// "1,500" or "85%" is kept exactly as given.
        /// </summary>
        public String Target
        {
            get
            {
                return _target;
            }
            set
            {
                _target = value;
                this.RaisePropertyChanged("Target");
            }
        }

        private String _stretchTarget;
        public String StretchTarget
        {
            get
            {
                return _stretchTarget;
            }
            set
            {
                _stretchTarget = value;
                this.RaisePropertyChanged("StretchTarget");
            }
        }

        private String _percentageAchieved;
        public String PercentageAchieved
        {
            get
            {
                return _percentageAchieved;
            }
            set
            {
                _percentageAchieved = value;
                this.RaisePropertyChanged("PercentageAchieved");
            }
        }

        private String _actual;
        public String Actual
        {
            get
            {
                return _actual;
            }
            set
            {
                _actual = value;
                this.RaisePropertyChanged("Actual");
            }
        }

        private String _in_Progress;
        public String In_Progress
        {
            get
            {
                return _in_Progress;
            }
            set
            {
                _in_Progress = value;
                this.RaisePropertyChanged("In_Progress");
            }
        }

        /// <summary>
        /// FiscalPeriod and FiscalYear are strings too, and they are not checked against From and
        /// To.
        /// </summary>
        private String _fiscalPeriod;
        public String FiscalPeriod
        {
            get
            {
                return _fiscalPeriod;
            }
            set
            {
                _fiscalPeriod = value;
                this.RaisePropertyChanged("FiscalPeriod");
            }
        }

        private String _fiscalYear;
        public String FiscalYear
        {
            get
            {
                return _fiscalYear;
            }
            set
            {
                _fiscalYear = value;
                this.RaisePropertyChanged("FiscalYear");
            }
        }

        private String _goalMetric;
        public String GoalMetric
        {
            get
            {
                return _goalMetric;
            }
            set
            {
                _goalMetric = value;
                this.RaisePropertyChanged("GoalMetric");
            }
        }

        private String _parentGoal;
        public String ParentGoal
        {
            get
            {
                return _parentGoal;
            }
            set
            {
                _parentGoal = value;
                this.RaisePropertyChanged("ParentGoal");
            }
        }

        private DateTime? _from;
        /// <summary>
        /// Nullable, so a goal can have an unset start; To is the same, and nothing here enforces
        /// From before To.
        /// </summary>
        public DateTime? From
        {
            get
            {
                return _from;
            }
            set
            {
                _from = value;
                this.RaisePropertyChanged("From");
            }
        }

        private DateTime? _to;
        public DateTime? To
        {
            get
            {
                return _to;
            }
            set
            {
                _to = value;
                this.RaisePropertyChanged("To");
            }
        }

        private List<String> childID;
        /// <summary>
        /// Unlike every other property, this setter raises no notification, and List&lt;String&gt;
        /// itself raises none when items are added, so a bound view sees changes only when it
        /// rereads the property.
        /// </summary>
        public List<String> ChildID
        {
            get
            {
                return childID;
            }
            set
            {
                childID = value;
            }
        }

        private bool _hasChild;
        /// <summary>
        /// Set by the caller rather than computed from ChildID, so a goal with an empty or null
        /// ChildID can still have HasChild true.
        /// </summary>
        public bool HasChild
        {
            get
            {
                return this._hasChild;
            }
            set
            {
                this._hasChild = value;
                this.RaisePropertyChanged("HasChild");
            }
        }
    }
}
