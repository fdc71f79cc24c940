/*
 * Holds the fields of a voucher being entered and validates them for WPF binding through
 * IDataErrorInfo. The binding engine asks the indexer for each property's error, and IsValid runs
 * the same GetValidationError over every name in ValidatedProperties, so one rule set serves both
 * per-field messages and whole-form checks. A property outside that list yields no error. The
 * rules cover required text, prefix length, required selections, quantity and dates, plus an order
 * check between ValidFrom and ValidTo.
 */
using Caliburn.Micro;
using MivoLix.Views.Common;
using System;

using System.ComponentModel;

using BriviRen.Common.Utils;
using BriviRen.Framework;
using BriviRen.WSProxy;
using BriviRen.WSProxy.WcfCatalogService;
using BriviRen.WSProxy.WcfMasterDataService;




namespace MivoLix.Views.Master_Data.Voucher.Model
{
    public class VoucherInfo : PropertyChangedBase, IDataErrorInfo
    {


        private string voucherName;
        public string VoucherName
        {
            get { return voucherName; }
            set
            {
                voucherName = value;
            }
        }


        private string prefixOfvoucher;
        public string PrefixOfvoucher
        {
            get { return prefixOfvoucher; }
            set
            {
                prefixOfvoucher = value;
            }

        }


        private itemDetailVO voucherItemSelected;
        public itemDetailVO VoucherItemSelected
        {
            get { return voucherItemSelected; }
            set
            {
                voucherItemSelected = value;
                // Raises PropertyChanged so bound views refresh; the other setters in this class
                // store the value without notifying.
                NotifyOfPropertyChange(() => VoucherItemSelected);
            }
        }


        public string voucherValue
        {
            get;
            set;
        }

        private typeVO voucherTypeSelected = null;
        public typeVO VoucherTypeSelected
        {
            get
            {
                return voucherTypeSelected;
            }
            set
            {
                voucherTypeSelected = value;
            }
        }




        private int? voucherQuantity;
        public int? VoucherQuantity
        {
            get { return voucherQuantity; }
            set
            {
                voucherQuantity = value;
            }
        }


        private DateTime? validFrom = null;
        public DateTime? ValidFrom
        {
            get { return validFrom; }
            set
            {
                validFrom = value;
            }
        }


        private DateTime? validTo = null;
        public DateTime? ValidTo
        {
            get { return validTo; }
            set
            {
                validTo = value;
            }
        }





        /// <summary>
        /// Always null, so no object-level error is reported; every message comes per property from
        /// the indexer.
        /// </summary>
        string IDataErrorInfo.Error
        {
            get { return null; }
        }


        string IDataErrorInfo.this[string propertyName]
        {
            get { return GetValidationError(propertyName); }

        }



        /// <summary>
        /// Returns false at the first property that has a message, so it is true only when all
        /// seven listed properties pass.
        /// </summary>
        public bool IsValid
        {
            get
            {
                foreach (string property in ValidatedProperties)
                    if (GetValidationError(property) != null)
                        return false;

                return true;
            }
        }

        /// <summary>
        /// Names must match the case labels in GetValidationError exactly; a name missing here is
        /// skipped by both IsValid and the indexer.
        /// </summary>
        private static readonly string[] ValidatedProperties =
        {
            "VoucherName",
            "PrefixOfvoucher",
            "VoucherItemSelected",
            "VoucherTypeSelected",
            "VoucherQuantity",
            "ValidFrom",
            "ValidTo"
        };
        private string GetValidationError(string propertyName)
        {
            if (Array.IndexOf(ValidatedProperties, propertyName) < 0)
                return null;

            string error = null;
            switch (propertyName)
            {
                case "VoucherName":
                    error = ValidateUtils.ValidateNotEmpty("Voucher Name", VoucherName);
                    break;
                case "PrefixOfvoucher":
                    // Emptiness is checked first, so the length rule bounded by the two
                    // PREFIX_VOUCHER constants runs only on a non-empty prefix; an empty prefix
                    // reports the empty message instead.
                    string ValidatePrefixOfvoucher = ValidateUtils.ValidateNotEmpty("Voucher Prefix", PrefixOfvoucher);
                    if (ValidatePrefixOfvoucher == null)
                    {
                        error = ValidateUtils.ValidateLengthOfString("Voucher Prefix", PrefixOfvoucher, Constants.PREFIX_VOUCHER_MIN_LENGTH, Constants.PREFIX_VOUCHER_MAX_LENGTH);
                    }
                    else
                        error = ValidatePrefixOfvoucher;

                    break;


                case "VoucherItemSelected":
                    error = ValidateUtils.ValidateNotNull("Voucher Item", VoucherItemSelected);
                    break;
                case "VoucherTypeSelected":
                    error = ValidateUtils.ValidateNotNull("Voucher Type", VoucherTypeSelected);
                    break;
                case "VoucherQuantity":
                    // An unset quantity becomes an empty string through Nullable ToString, so null
                    // is reported as empty, while zero gives "0" and passes.
                    error = ValidateUtils.ValidateNotEmpty("Voucher Quantity", VoucherQuantity.ToString());
                    break;
                case "ValidFrom":
                    // Nullable ToString yields an empty string when there is no value, so this
                    // branch runs only for a null date.
                    if (string.IsNullOrEmpty(ValidFrom.ToString()))
                    {
                        error = ValidateUtils.ValidateNotEmpty("Validity Start Date", ValidFrom.ToString());
                    }
                  
                    break;
                case "ValidTo":

                    if (string.IsNullOrEmpty(ValidTo.ToString()))
                    {
                        error = ValidateUtils.ValidateNotEmpty("Validity To Date", ValidTo.ToString());

                    }
                
                    // Both dates must be set before .Value is read. Example: a start one day after
                    // the end makes Compare return 1, and the date message replaces any earlier
                    // error; equal dates give 0 and pass.
                    if (!string.IsNullOrEmpty(ValidFrom.ToString()))
                    {
                        if (!string.IsNullOrEmpty(ValidTo.ToString()))
                        {

                            if ((DateTime.Compare(ValidFrom.Value, ValidTo.Value)) > 0)
                            {
                                error = LanguageResource.GetErrorMsg(string.Format(LanguageConstant.MSG_DATE_001, "Start Date", ""));
                            }

                        }

                    }


                    break;


            }
            return error;
        }



    }
}
