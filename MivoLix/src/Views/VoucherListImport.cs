/*
 * Defines a flat voucher row with auto properties and the container ListVoucherListImport. The
 * container holds the voucher gift objects that NewVoucherViewModel builds from a spreadsheet, and
 * XMLManagerVoucherListImport reads and writes it as XML.
 */
using System;
using System.Collections.Generic;
using MivoLix.Views;
using BriviRen.WSProxy.WcfPromotionService;

namespace MivoLix.Views
{
    public class VoucherListImport
    {      
        public string CouponCode
        {
            get;
            set;
        }
        public string Name
        {
            get;
            set;
        }
        public string ItemNo
        {
            get;
            set;
        }
        public decimal Amount
        {
            get;
            set;
        }
        public DateTime ValidFrom
        {
            get;
            set;
        }
        public DateTime ValidTo
        {
            get;
            set;
        }
        public string StoreCode
        {
            get;
            set;
        }
        public string Note
        {
            get;
            set;
        }

        public string CustomerCode
        {
            get;
            set;
        }

        public string CustomerName
        {
            get;
            set;
        }

        public string CustomerPhone
        {
            get;
            set;
        }
        public int Status
        {
            get;
            set;
        }
    }

    public class ListVoucherListImport
    {
        public List<voucherGiftVO> ListVoucherMainImport
        {
            get;
            set;
        }
        /// <summary>
        /// Created empty by the constructor; nothing in this class adds to it.
        /// </summary>
        public List<object> errorList;
        /// <summary>
        /// Both lists start as empty instances, so callers can add items without a null check, and
        /// XmlSerializer gets the public parameterless constructor it requires.
        /// </summary>
        public ListVoucherListImport()
        {
            errorList = new List<object>();
            ListVoucherMainImport = new List<voucherGiftVO>();
        }
    }

}
