/*
 * Holds one ErrorImportFile together with four optional typed values (text, whole number, decimal
 * and date/time), so one value can travel with the error record. Every member starts as null.
 */
using System;
using BriviRen.Framework;

namespace MivoLix.Views
{
    public class ErrorImportFileWrapper
    {
        private ErrorImportFile _value;

        public ErrorImportFileWrapper()
        {
            StringValue = null;
            IntValue = null;
            DecimalValue = null;
            DateTimeValue = null;
            ErrorValue = null;
        }

        /// <summary>
        /// Backed by _value with no checks, so any instance or null is stored as given.
        /// </summary>
        public ErrorImportFile ErrorValue
        {
            get
            {
                return _value;
            }
            set
            {
                _value = value;
            }
        }

        public string StringValue
        {
            get;
            set;
        }

        public int? IntValue
        {
            get;
            set;
        }

        public decimal? DecimalValue
        {
            get;
            set;
        }

        public DateTime? DateTimeValue
        {
            get;
            set;
        }
    }
}
