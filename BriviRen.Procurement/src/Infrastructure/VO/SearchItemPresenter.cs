using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using Caliburn.Micro;
using BriviRen.Common.Utils;

namespace BriviRen.Procurement.Infrastructure.VO
{
    /// <summary>
    /// Pickers of a header form: Source1 to Source4 are the lists the combo boxes offer and
    /// condition11 to condition15 the items chosen in them. The conditions named in SetValidate are
    /// required; Validate checks them all and ValidateCounter only the counter (condition11).
    /// </summary>
    public class SearchItemPresenter : PropertyChangedBase, IDataErrorInfo
    {
        private IList _source1;
        private IList _source2;
        private IList _source3;
        private IList _source4;
        private object _condition11;
        private object _condition12;
        private object _condition13;
        private object _condition14;
        private object _condition15;

        /// <summary>
        /// Required condition name mapped to the field name shown in its message.
        /// </summary>
        private Dictionary<string, string> requiredFields = new Dictionary<string, string>();

        /// <summary>
        /// Names of the conditions checked by the current validation pass; empty outside one.
        /// </summary>
        private List<string> validating = new List<string>();

        private bool error;

        public IList Source1
        {
            get { return _source1; }
            set
            {
                _source1 = value;
                NotifyOfPropertyChange(() => Source1);
            }
        }

        public IList Source2
        {
            get { return _source2; }
            set
            {
                _source2 = value;
                NotifyOfPropertyChange(() => Source2);
            }
        }

        public IList Source3
        {
            get { return _source3; }
            set
            {
                _source3 = value;
                NotifyOfPropertyChange(() => Source3);
            }
        }

        public IList Source4
        {
            get { return _source4; }
            set
            {
                _source4 = value;
                NotifyOfPropertyChange(() => Source4);
            }
        }

        public object condition11
        {
            get { return _condition11; }
            set
            {
                _condition11 = value;
                NotifyOfPropertyChange(() => condition11);
            }
        }

        public object condition12
        {
            get { return _condition12; }
            set
            {
                _condition12 = value;
                NotifyOfPropertyChange(() => condition12);
            }
        }

        public object condition13
        {
            get { return _condition13; }
            set
            {
                _condition13 = value;
                NotifyOfPropertyChange(() => condition13);
            }
        }

        public object condition14
        {
            get { return _condition14; }
            set
            {
                _condition14 = value;
                NotifyOfPropertyChange(() => condition14);
            }
        }

        public object condition15
        {
            get { return _condition15; }
            set
            {
                _condition15 = value;
                NotifyOfPropertyChange(() => condition15);
            }
        }

        public void SetSource1<T>(IEnumerable<T> items)
        {
            Source1 = new BindableCollection<T>(items);
        }

        public void SetSource2<T>(IEnumerable<T> items)
        {
            Source2 = new BindableCollection<T>(items);
        }

        public void SetSource3<T>(IEnumerable<T> items)
        {
            Source3 = new BindableCollection<T>(items);
        }

        public void SetSource4<T>(IEnumerable<T> items)
        {
            Source4 = new BindableCollection<T>(items);
        }

        /// <summary>
        /// Clears the chosen items; the source lists stay.
        /// </summary>
        public void ClearSelectedItem()
        {
            condition11 = null;
            condition12 = null;
            condition13 = null;
            condition14 = null;
            condition15 = null;
        }

        /// <summary>
        /// Replaces the required conditions: each key is a condition name (condition11 to
        /// condition15), each value the field name used in its message.
        /// </summary>
        public void SetValidate(Dictionary<string, string> fields)
        {
            requiredFields = fields != null ? new Dictionary<string, string>(fields) : new Dictionary<string, string>();
        }

        /// <summary>
        /// Checks every required condition and returns true when one of them is empty.
        /// </summary>
        public bool Validate()
        {
            return Check(new List<string>(requiredFields.Keys));
        }

        /// <summary>
        /// Checks only the counter (condition11) and returns true when it is empty; a counter is
        /// needed before items can be looked up, whether or not SetValidate named it.
        /// </summary>
        public bool ValidateCounter()
        {
            return Check(new List<string> { "condition11" });
        }

        /// <summary>
        /// Re-raises each named condition so that bound pickers ask the error indexer again, and
        /// returns whether any of them failed.
        /// </summary>
        private bool Check(List<string> names)
        {
            error = false;
            validating = names;
            foreach (string name in names)
            {
                if (!string.IsNullOrEmpty(GetError(name)))
                {
                    error = true;
                }
                NotifyOfPropertyChange(name);
            }
            validating = new List<string>();
            return error;
        }

        private object GetCondition(string name)
        {
            switch (name)
            {
                case "condition11":
                    return condition11;
                case "condition12":
                    return condition12;
                case "condition13":
                    return condition13;
                case "condition14":
                    return condition14;
                case "condition15":
                    return condition15;
            }
            return null;
        }

        private string GetError(string name)
        {
            string fieldName;
            if (!requiredFields.TryGetValue(name, out fieldName))
            {
                fieldName = name;
            }
            return ValidateUtils.ValidateNotNull(fieldName, GetCondition(name));
        }

        #region IDataErrorInfo
        string IDataErrorInfo.Error
        {
            get { return null; }
        }

        /// <summary>
        /// Reports a message only for a condition checked by the running Validate or
        /// ValidateCounter, so an empty picker shows no error before the user saves.
        /// </summary>
        string IDataErrorInfo.this[string columnName]
        {
            get
            {
                if (validating.Contains(columnName))
                {
                    return GetError(columnName);
                }
                return null;
            }
        }
        #endregion
    }
}
