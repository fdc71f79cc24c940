/*
 * Holds one account's entry in a visit plan: a string ID, the visit plan, a sequence number, the
 * account, week number, weekday, start time, an all-day flag, duration, preparation, activity type
 * and category. Each setter stores the new value and then passes the property's name to
 * RaisePropertyChanged from NotifyPropertyChangedBase. Entries are made with fresh default
 * objects, from supplied values, or by copying another entry, and Clone gives a deeper copy.
 */
namespace BriviRen.Services.Models.RoutingPlan
{
    public class VisitPlanAccountInfo : NotifyPropertyChangedBase, System.ICloneable
    {
        #region Properties

        private string id;
        /// <summary>
        /// The setter has no equality check, so assigning the current value again still raises a
        /// change for "ID"; the same holds for every property below.
        /// </summary>
        public string ID
        { 
            get { return id; }
            set
            {
                id = value;
                // The string passed must match the property name exactly; renaming a property
                // without its literal would raise the change under a name no longer in use.
                RaisePropertyChanged("ID");
            }
        }

        private VisitPlan visitPlan;
        public VisitPlan VisitPlan
        {
            get { return visitPlan; }
            set
            {
                visitPlan = value;
                RaisePropertyChanged("VisitPlan");
            }
        }

        /// <summary>
        /// No range check is made, so any int, including zero or negative, is stored as given;
        /// WeekNo behaves the same.
        /// </summary>
        private int sequenceNo;
        public int SequenceNo
        {
            get { return sequenceNo; }
            set
            {
                sequenceNo = value;
                RaisePropertyChanged("SequenceNo");
            }
        }

        private Account account;
        public Account Account
        {
            get { return account; }
            set
            {
                account = value;
                RaisePropertyChanged("Account");
            }
        }

        private int weekNo;
        public int WeekNo
        {
            get { return weekNo; }
            set
            {
                weekNo = value;
                RaisePropertyChanged("WeekNo");
            }
        }

        private Weekday weekday;
        public Weekday Weekday
        {
            get { return weekday; }
            set
            {
                weekday = value;
                RaisePropertyChanged("Weekday");
            }
        }

        /// <summary>
        /// DateTime is a value type, so the stored start time is a copy and later changes to the
        /// caller's variable do not reach it.
        /// </summary>
        private System.DateTime startTime;
        public System.DateTime StartTime
        {
            get { return startTime; }
            set
            {
                startTime = value;
                RaisePropertyChanged("StartTime");
            }
        }

        private bool allDay;
        public bool AllDay
        {
            get { return allDay; }
            set
            {
                allDay = value;
                RaisePropertyChanged("AllDay");
            }
        }

        private Duration duration;
        public Duration Duration
        {
            get { return duration; }
            set
            {
                duration = value;
                RaisePropertyChanged("Duration");
            }
        }

        private Preparation preparation;
        public Preparation Preparation
        {
            get { return preparation; }
            set
            {
                preparation = value;
                RaisePropertyChanged("Preparation");
            }
        }

        private ActivityType activityType;
        public ActivityType ActivityType
        {
            get { return activityType; }
            set
            {
                activityType = value;
                RaisePropertyChanged("ActivityType");
            }
        }

        private Category category;
        public Category Category
        {
            get { return category; }
            set
            {
                category = value;
                RaisePropertyChanged("Category");
            }
        }

        #endregion Properties

        #region Constructors

        /// <summary>
        /// Every reference property gets a new object instead of null, so the copy constructor's
        /// Clone calls find values; StartTime becomes default(DateTime), which equals
        /// DateTime.MinValue, and each assignment raises its change during construction.
        /// </summary>
        public VisitPlanAccountInfo()
        {
            ID = string.Empty;
            this.VisitPlan = new VisitPlan();
            SequenceNo = 0;
            this.Account = new Account();
            WeekNo = 0;
            this.Weekday = new Weekday();
            StartTime = new System.DateTime();
            AllDay = false;
            this.Duration = new Duration();
            this.Preparation = new Preparation();
            this.ActivityType = new ActivityType();
            this.Category = new Category();
        }

        /// <summary>
        /// Values are stored as passed, with no null checks, so the objects here are shared by
        /// reference with the caller.
        /// </summary>
        public VisitPlanAccountInfo(string id, VisitPlan visitPlan, int sequenceNo, Account account, int weekNo,
            Weekday weekday, System.DateTime startTime, bool allDay, Duration duration, Preparation preparation,
            ActivityType activityType, Category category)
        {
            ID = id;
            this.VisitPlan = visitPlan;
            SequenceNo = sequenceNo;
            this.Account = account;
            WeekNo = weekNo;
            this.Weekday = weekday;
            StartTime = startTime;
            AllDay = allDay;
            this.Duration = duration;
            this.Preparation = preparation;
            this.ActivityType = activityType;
            this.Category = category;
        }

        /// <summary>
        /// Account, Weekday, Duration, Preparation, ActivityType and Category are cloned, so info
        /// and each of these must be non-null or the Clone call throws NullReferenceException.
        /// </summary>
        public VisitPlanAccountInfo(VisitPlanAccountInfo info)
        {
            ID = info.ID;
            // VisitPlan is assigned by reference, not cloned, so both entries share one VisitPlan
            // object, unlike Clone below.
            this.VisitPlan = info.VisitPlan;
            SequenceNo = info.SequenceNo;
            this.Account = (Account)info.Account.Clone();
            WeekNo = info.WeekNo;
            this.Weekday = (Weekday)info.Weekday.Clone();
            StartTime = info.StartTime;
            AllDay = info.AllDay;
            this.Duration = (Duration)info.Duration.Clone();
            this.Preparation = (Preparation)info.Preparation.Clone();
            this.ActivityType = (ActivityType)info.ActivityType.Clone();
            this.Category = (Category)info.Category.Clone();
        }

        #endregion Constructor

        #region Implement ICloneable

        /// <summary>
        /// MemberwiseClone copies the value fields (id, sequenceNo, weekNo, startTime, allDay)
        /// directly, then every reference property, including VisitPlan, is replaced with its own
        /// clone.
        /// </summary>
        public object Clone()
        {
            var result = (VisitPlanAccountInfo) this.MemberwiseClone();
            // Each property is null-checked first, so a null stays null in the copy instead of
            // throwing, and assigning through the setters raises changes on the new object.
            result.VisitPlan = this.VisitPlan == null ? null : (VisitPlan) this.VisitPlan.Clone();
            result.Account = this.Account == null ? null : (Account) this.Account.Clone();
            result.Weekday = this.Weekday == null ? null : (Weekday) this.Weekday.Clone();
            result.Duration = this.
                Duration == null ? null : (Duration) this.Duration.Clone();
            result.Preparation = this.
                Preparation == null ? null : (Preparation) this.Preparation.Clone();
            result.ActivityType = this.
                ActivityType == null ? null : (ActivityType) this.ActivityType.Clone();
            result.Category = this.
                Category == null ? null : (Category) this.Category.Clone();

            // The result is returned as object, so callers cast it back to VisitPlanAccountInfo.
            return result;
        }

        #endregion
    }
}
