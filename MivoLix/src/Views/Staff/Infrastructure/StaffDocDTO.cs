/*
 * Holds the bindable model for one staff identity document, which checks itself through the
 * DevExpress IDXDataErrorInfo interface and converts to and from the staffDocVO used by the user
 * service. Validate turns on IsValidate, clears ValidateSuccess back to true, reassigns every
 * property to raise its change notification, then turns IsValidate off again. GetPropertyError
 * does nothing unless IsValidate is set, so its checks only take effect while Validate runs. Each
 * failed check adds a warning and leaves ValidateSuccess false until the next Validate call. The
 * Constants class only groups string keys.
 */
using BriviRen.WSProxy.WcfUserService;
using BriviRen.Common.Utils;
using Caliburn.Micro;
using BriviRen.Framework;
using System;
using System.Windows;
using DevExpress.XtraEditors.DXErrorProvider;
using BriviRen.Framework.Utils;


namespace MivoLix.Views.Staff.Infrastructure
{
    /// <summary>
    /// String keys grouped in one place; nothing in this file reads them.
    /// </summary>
    class Constants
    {
        public const string SEX = "CUSTOMER_SEX";
        public const string MARITAL_STATUS = "MARITAL_STATUS";
        public const string STAFF_TITLE = "STAFF_TITLE";
        public const string STATUS = "STATUS";
        public const string STAFF_DOC_TYPE = "STAFF_DOC_TYPE";
        public const string UNIFORM_GROUP = "UNIFORM_GROUP";
        public const string STAFF_SCREEN = "STAFF_VIEW_SCREEN";
    }

    public class StaffDocDTO : PropertyChangedBase, IDXDataErrorInfo
    {
        private String _docNo = string.Empty;

        public String docNo
        {
            get { return _docNo; }
            set
            {
                _docNo = value;
                NotifyOfPropertyChange(() => docNo);
            }
        }

        private String _docName = string.Empty;

        public String docName
        {
            get { return _docName; }
            set
            {
                _docName = value;
                NotifyOfPropertyChange(() => docName);
            }
        }

        private String _docTypeString = string.Empty;

        public String docTypeString
        {
            get { return _docTypeString; }
            set
            {
                _docTypeString = value;
                NotifyOfPropertyChange(() => docTypeString);
            }
        }

        private String _issuedBy;

        public String issuedBy
        {
            get { return _issuedBy; }
            set
            {
                _issuedBy = value;
                NotifyOfPropertyChange(() => issuedBy);
            }
        }

        /// <summary>
        /// GetPropertyError checks this flag first and returns at once while it is false.
        /// </summary>
        public Boolean IsValidate = false;

        /// <summary>
        /// Only Validate sets this back to true; GetPropertyError can only set it to false, so one
        /// failed field keeps it false for the rest of the pass.
        /// </summary>
        public Boolean ValidateSuccess = true;

        /// <summary>
        /// Left empty, so no error is reported for the object as a whole, only per property.
        /// </summary>
        public void GetError(ErrorInfo info)
        {

        }

        public void GetPropertyError(string propertyName, ErrorInfo info)
        {
            if (!this.IsValidate)
            {
                return;
            }

            // The shared message resource is formatted with the field's label resource, so each
            // warning names the field that failed.
            string errMessage = Application.Current.FindResource("SG_INP_001").ToString();

            String object_name = string.Empty;

            switch (propertyName)
            {
                case "docNo":
                    if (StringUtils.isStringEmpty(this.docNo))
                    {
                        ValidateSuccess = false;
                        object_name = Application.Current.FindResource("StaffDocumentNo").ToString();
                        ValidateUtils.SetErrorInfo(info, String.Format(errMessage, object_name), ErrorType.Warning);
                    }
                    break;

                case "docTypeString":
                    if (StringUtils.isStringEmpty(this.docTypeString))
                    {
                        ValidateSuccess = false;
                        object_name = Application.Current.FindResource("StaffDocumentType").ToString();
                        ValidateUtils.SetErrorInfo(info, String.Format(errMessage, object_name), ErrorType.Warning);
                    }
                    break;

                // The name is required only when the type code trims to "0"; for any other type an
                // empty name passes.
                case "docName":
                    if (this.docTypeString.Trim().Equals("0") && StringUtils.isStringEmpty(this.docName))
                    {
                        ValidateSuccess = false;
                        object_name = Application.Current.FindResource("StaffDocumentName").ToString();
                        ValidateUtils.SetErrorInfo(info, String.Format(errMessage, object_name), ErrorType.Warning);
                    }
                    break;

                case "issuedBy":
                    if (StringUtils.isStringEmpty(this.issuedBy))
                    {
                        ValidateSuccess = false;
                        object_name = Application.Current.FindResource("StaffDocumentPlaceOfIssued").ToString();
                        ValidateUtils.SetErrorInfo(info, String.Format(errMessage, object_name), ErrorType.Warning);
                    }
                    break;

                // Only a missing date fails here; it is not compared with the expiry date in this
                // case.
                case "issuedDate":
                    object_name = Application.Current.FindResource("StaffDocumentIssuedDate").ToString();
                    if (this.issuedDate == null)
                    {
                        ValidateSuccess = false;
                        ValidateUtils.SetErrorInfo(info, String.Format(errMessage, object_name), ErrorType.Warning);
                    }
                    break;

                // Checked only when the type code trims to "1"; other types may leave the expiry
                // date empty or set it before the issue date.
                case "expiredDate":
                    object_name = Application.Current.FindResource("StaffDocumentExpiredDate").ToString();
                    if (this.docTypeString.Trim().Equals("1"))
                    {
                        if (this.expiredDate == null)
                        {
                            ValidateSuccess = false;
                            ValidateUtils.SetErrorInfo(info, String.Format(errMessage, object_name), ErrorType.Warning);
                        }
                        else
                        {
                            // Compares calendar dates only, so issue and expiry on the same day
                            // pass whatever their times.
                            if (this.issuedDate.HasValue && this.issuedDate.Value.Date > this.expiredDate.Value.Date)
                            {
                                ValidateSuccess = false;
                                // A second resource message replaces the "required" one for the
                                // date-order failure.
                                errMessage = Application.Current.FindResource("SG_INP_005").ToString();
                                ValidateUtils.SetErrorInfo(info, String.Format(errMessage, object_name), ErrorType.Warning);
                            }
                        }
                    }
                    break;
            }
        }

        public void Validate()
        {
            this.IsValidate = true;
            this.ValidateSuccess = true;
            // Assigning each property to itself changes no value but raises its change
            // notification while IsValidate is true.
            docNo = docNo;
            docName = docName;
            docTypeString = docTypeString;
            issuedBy = issuedBy;
            issuedDate = issuedDate;
            expiredDate = expiredDate;
            // Switching the flag off again makes later edits skip validation until Validate is
            // next called.
            this.IsValidate = false;
        }

        private DateTime? _issueDate;
        public DateTime? issuedDate
        {
            get { return _issueDate; }
            set
            {
                _issueDate = value;
                NotifyOfPropertyChange(() => issuedDate);
            }
        }

        private DateTime? _expiredDate;
        public DateTime? expiredDate
        {
            get { return _expiredDate; }
            set
            {
                _expiredDate = value;
                NotifyOfPropertyChange(() => expiredDate);
            }
        }

        /// <summary>
        /// Copies the shown fields from the service object; issuedBy is not copied and stays null.
        /// </summary>
        public static StaffDocDTO TransformToDTO(staffDocVO vo)
        {
            StaffDocDTO dto = new StaffDocDTO();
            dto.docName = vo.docName;
            dto.docNo = vo.docNo;
            dto.docTypeString = vo.docTypeString;
            // A year of 1900 or earlier counts as "no date"; an unset DateTime (year 1) therefore
            // becomes null.
            dto.issuedDate = vo.issuedDate.Year > 1900 ? (DateTime?)vo.issuedDate : null;
            dto.expiredDate = vo.expiredDate.Year > 1900 ? (DateTime?)vo.expiredDate : null;

            return dto;
        }

        public static staffDocVO TransformToVO(StaffDocDTO dto)
        {
            staffDocVO vo = new staffDocVO();
            vo.docName = dto.docName;
            vo.docNo = dto.docNo;
            vo.docTypeString = dto.docTypeString;
            // Casting a null date throws InvalidOperationException, so the issue date must be set
            // before conversion; the expiry date is optional.
            vo.expiredDate = dto.expiredDate.GetValueOrDefault();
            // The Specified flags tell the serializer which dates to send.
            vo.expiredDateSpecified = dto.expiredDate.HasValue;
            vo.issuedDate = (DateTime)dto.issuedDate;
            // Always true here, because the cast on the line above has already required an issue
            // date.
            vo.issuedDateSpecified = true;

            return vo;
        }
    }
}
