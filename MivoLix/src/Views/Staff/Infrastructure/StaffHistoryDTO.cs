/*
 * A bindable staff work-history row for the UI, mapped to and from the staffHistoryVO service
 * type. Setters raise change notifications, and validation runs through IDXDataErrorInfo. Validate
 * opens a window by setting IsValidate, then re-raises notifications for the four checked fields,
 * and GetPropertyError reports errors only inside that window. Any failure clears ValidateSuccess,
 * which callers read after Validate returns. Dates with a year of 1900 or earlier from the service
 * become null here, and null dates go back with their Specified flag set false.
 */
using DevExpress.XtraEditors.DXErrorProvider;
using BriviRen.Common.Utils;
using BriviRen.Framework.Utils;
using BriviRen.WSProxy.WcfUserService;
using System;
using System.Windows;

namespace MivoLix.Views.Staff.Infrastructure
{
    public class StaffHistoryDTO : Caliburn.Micro.PropertyChangedBase, IDXDataErrorInfo
    {
        /// <summary>
        /// Carried only between the two Transform methods, so the id survives a round trip without
        /// being exposed for binding.
        /// </summary>
        private long staffHistoryId { get; set; }
        public string note;
        private string _titleTypeString = string.Empty;
        public string TitleTypeString
        {
            get
            {
                return this._titleTypeString;
            }
            set
            {
                this._titleTypeString = value;
                this.NotifyOfPropertyChange(() => TitleTypeString);
            }
        }
        private string _companyName = string.Empty;
        public string companyName
        {
            get
            {
                return this._companyName;
            }
            set
            {
                this._companyName = value;
                this.NotifyOfPropertyChange(() => companyName);
            }
        }
        private string _counter = string.Empty;
        public string counter
        {
            get
            {
                return this._counter;
            }
            set
            {
                this._counter = value;
                this.NotifyOfPropertyChange(() => counter);
            }
        }
        private string _division = string.Empty;
        public string division
        {
            get
            {
                return this._division;
            }
            set
            {
                this._division = value;
                this.NotifyOfPropertyChange(() => division);
            }
        }
        private string _title = string.Empty;
        public string title
        {
            get
            {
                return this._title;
            }
            set
            {
                this._title = value;
                this.NotifyOfPropertyChange(() => title);
            }
        }
        private string _startDateString = string.Empty;
        public string StartDateString
        {
            get
            {
                return this._startDateString;
            }
            set
            {
                this._startDateString = value;
                this.NotifyOfPropertyChange(() => StartDateString);
            }
        }
        /// <summary>
        /// Plain auto-property with no change notification, and neither Transform method reads or
        /// writes it.
        /// </summary>
        public string EndDateString { get; set; }

        public void GetError(ErrorInfo info)
        {

        }

        /// <summary>
        /// Errors are reported only while Validate is running; outside that window every property
        /// shows as valid. Each failing branch sets ValidateSuccess false and writes a warning
        /// whose text comes from application resources, with the field's label resource as the
        /// format argument.
        /// </summary>
        public void GetPropertyError(string propertyName, ErrorInfo info)
        {
            if (!this.IsValidate)
            {
                return;
            }
            string strMessage = System.Windows.Application.Current.FindResource("SG_INP_001").ToString();
            string strLabelMessage = string.Empty;
            // A missing start date fails; an end date alone is never required.
            if (propertyName == "StartDate")
            {
                strLabelMessage = System.Windows.Application.Current.FindResource("StaffHistoryStartDate").ToString();
                if (!StartDate.HasValue)
                {
                    this.ValidateSuccess = false;
                    ValidateUtils.SetErrorInfo(info, string.Format(strMessage, strLabelMessage), ErrorType.Warning);
                    return;
                }
            }
            else if (propertyName == "EndDate")
            {
                strLabelMessage = System.Windows.Application.Current.FindResource("StaffHistoryEndDate").ToString();
                // Compares date parts only, so times of day are ignored; e.g. start 10/03 and end
                // 09/03 fails, and the message is formatted with the end date first, then the
                // start date, as dd/MM/yyyy.
                if (this.StartDate.HasValue && this.EndDate.HasValue && (this.StartDate.Value.Date > this.EndDate.Value.Date))
                {
                    this.ValidateSuccess = false;
                    strMessage = System.Windows.Application.Current.FindResource("SG_INP_009").ToString();
                    ValidateUtils.SetErrorInfo(info, string.Format(strMessage, EndDate.Value.ToString("dd/MM/yyyy"), StartDate.Value.ToString("dd/MM/yyyy")), ErrorType.Warning);
                    return;
                }
            }
            else if (propertyName == "companyName")
            {
                // StringUtils.isStringEmpty decides emptiness here and for TitleTypeString below.
                if (StringUtils.isStringEmpty(this.companyName))
                {
                    this.ValidateSuccess = false;
                    strLabelMessage = System.Windows.Application.Current.FindResource("StaffHistoryCompanyName").ToString();
                    ValidateUtils.SetErrorInfo(info, string.Format(strMessage, strLabelMessage), ErrorType.Warning);
                    return;
                }
            }
            else if (propertyName == "TitleTypeString")
            {
                // No return follows because this is the last checked property.
                if (StringUtils.isStringEmpty(this.TitleTypeString))
                {
                    this.ValidateSuccess = false;
                    strLabelMessage = System.Windows.Application.Current.FindResource("StaffHistoryTitle").ToString();
                    ValidateUtils.SetErrorInfo(info, string.Format(strMessage, strLabelMessage), ErrorType.Warning);
                }
            }
        }

        private System.Nullable<DateTime> _startDate;
        public System.Nullable<DateTime> StartDate
        {
            get
            {
                return this._startDate;
            }
            set
            {
                this._startDate = value;
                this.NotifyOfPropertyChange(() => StartDate);
            }
        }

        private System.Nullable<DateTime> _endDate;
        public System.Nullable<DateTime> EndDate
        {
            get
            {
                return this._endDate;
            }
            set
            {
                this._endDate = value;
                this.NotifyOfPropertyChange(() => EndDate);
            }
        }

        /// <summary>
        /// Gate read by GetPropertyError; Validate sets it and resets it.
        /// </summary>
        public bool IsValidate;

        /// <summary>
        /// ValidateSuccess starts true and can only be turned false by GetPropertyError during the
        /// self-assignments below. Each assignment re-raises the property-change notification for a
        /// field that GetPropertyError checks.
        /// </summary>
        public void Validate()
        {
            this.IsValidate = true;
            this.ValidateSuccess = true;

            this.TitleTypeString = this.TitleTypeString;
            this.companyName = this.companyName;

            this.StartDate = this.StartDate;
            this.EndDate = this.EndDate;
            // Closing the window stops later edits from producing warnings or clearing
            // ValidateSuccess.
            this.IsValidate = false;
        }

        public bool ValidateSuccess
        {
            get;
            set;
        }

        internal static StaffHistoryDTO TransformToDTO(staffHistoryVO vo)
        {
            StaffHistoryDTO dto = new StaffHistoryDTO();
            dto.companyName = vo.companyName;
            dto.counter = vo.counter;
            dto.division = vo.division;

            dto.staffHistoryId = vo.staffHistoryId;
            // A year of 1900 or earlier is treated as no date; e.g. DateTime.MinValue (year 1)
            // becomes a null EndDate.
            if (vo.toDate.Year > 1900)
            {
                dto.EndDate = vo.toDate;
            }
            else
            {
                dto.EndDate = null;
            }

            if (vo.fromDate.Year > 1900)
            {
                dto.StartDate = vo.fromDate;
            }
            else
            {
                dto.StartDate = null;
            }
            dto.title = vo.title;

            dto.TitleTypeString = vo.TitleTypeString;
            dto.note = vo.note;
            return dto;
        }

        /// <summary>
        /// Reverse mapping; the id is always marked specified, and each date's Specified flag
        /// follows whether the DTO date has a value.
        /// </summary>
        public static staffHistoryVO TransformToVO(StaffHistoryDTO dto)
        {
            staffHistoryVO vo = new staffHistoryVO();
            vo.staffHistoryId = dto.staffHistoryId;
            vo.staffHistoryIdSpecified = true;
            vo.companyName = dto.companyName;
            vo.counter = dto.counter;
            vo.division = dto.division;

            if (dto.EndDate.HasValue)
            {
                vo.toDate = dto.EndDate.Value;
                vo.toDateSpecified = true;
            }
            else
            {
                // toDate keeps the new VO's default value; only the flag signals that it is
                // absent.
                vo.toDateSpecified = false;
            }

            if (dto.StartDate.HasValue)
            {
                vo.fromDate = dto.StartDate.Value;
                vo.fromDateSpecified = true;
            }
            else
            {
                vo.fromDateSpecified = false;
            }
            vo.title = dto.title;

            vo.TitleTypeString = dto.TitleTypeString;
            vo.note = dto.note;
            return vo;
        }
    }
}
