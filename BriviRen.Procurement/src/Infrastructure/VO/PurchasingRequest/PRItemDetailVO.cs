/*
 * Holds one purchasing-request detail line for a Caliburn.Micro bound view and maps it to and from
 * the service proxy's poRequestDetailVO. The plain auto-properties raise no change events, so
 * callers call NotifyAll after they change quantities. The approval comment is validated through
 * IDataErrorInfo only while IsValidate is true, and each failing lookup latches the public error
 * field. TransformPR and TransformBackPR copy matching properties with ValueInjecter, and Clone
 * goes through the shared transform manager.
 */
using System;
using System.ComponentModel;
using Caliburn.Micro;
using BriviRen.Common.Utils;
using BriviRen.Transformer;
using BriviRen.Transformer.Procurement.Manager;
using BriviRen.WSProxy.WcfPurchaseService;
using Omu.ValueInjecter;

namespace BriviRen.Procurement.Infrastructure.VO.PurchasingRequest
{
    public class PRItemDetailVO : PropertyChangedBase, IDataErrorInfo
    {
        public string departmentStore { get; set; }
        public decimal realQty { get; set; }
        public decimal avgQty { get; set; }
        public decimal approvedQty { get; set; } 
        public decimal orderedQty { get; set; } 
        public string counterName { get; set; }
        public string counterCode { get; set; } 
        public string itemNameEn { get; set; } 
        public string itemNameVn { get; set; } 
        public string note { get; set; } 
        public long poRequestDetailId { get; set; }
        public decimal price { get; set; } 
        public decimal requestQty { get; set; } 
        public decimal suggestedQty { get; set; }
        public string sku { get; set; } 
        public string upc { get; set; } 
        public string reviewerName { get; set; } 
        public int status { get; set; } 
        public string approveComment { get; set; } 
        public string elredexCode { get; set; } 
        public string barcode { get; set; }
        public string countryOrg { get; set; } 
        public decimal elredexPrice { get; set; } 
        public string counterAbb { get; set; }
        public string counterSapCode { get; set; }
        public string counterBrand { get; set; }

        public int ID { get; set; } 
        public int ParentID { get; set; }

        public string minF { get; set; }
        public string maxF { get; set; }
        public string repF { get; set; }
        public string varianceName { get; set; }

        public string franchise {get; set; }
        public long rlt { get; set; } 
        public bool sitDayViolationFlag { get; set; } 
        public decimal finalSitDays { get; set; }
        public decimal maxDay { get; set; }
        public decimal minDay { get; set; }

        public string productClass { get; set; }
        public string dpNote { get; set; }
        public decimal swh { get; set; }
        public decimal git { get; set; } 

        /// <summary>
        /// Joins code and name with a spaced dash, e.g. counterCode "C01" and counterName "Bags"
        /// give "C01 - Bags"; String.Format turns a null part into an empty string.
        /// </summary>
        public string Counter
        {
            get { return String.Format("{0} - {1}", counterCode, counterName); }
        }
        /// <summary>
        /// Exposes the approved quantity, not the requested one, under a read-only name.
        /// </summary>
        public decimal quantity
        {
            get
            {
                return approvedQty;
            }
        }

        /// <summary>
        /// Rounds the average up to the next whole unit, e.g. 2.1 gives 3 and -2.1 gives -2; the
        /// raw value stays in avgQty.
        /// </summary>
        public decimal AvgQty
        {
            get { return Math.Ceiling(avgQty); }
        }

        /// <summary>
        /// Raises change events that the auto-properties never raise themselves; Total and GapQty
        /// are notified by string name, so a bound view re-reads them after a quantity edit.
        /// </summary>
        public void NotifyAll()
        {
            NotifyOfPropertyChange(() => suggestedQty);
            NotifyOfPropertyChange(() => requestQty);
            NotifyOfPropertyChange("Total");
            NotifyOfPropertyChange("GapQty");
        }

        public override string ToString()
        {
            return sku;
        }
        /// <summary>
        /// Turns on the approval-comment check in the indexer; while it is false, every column
        /// reports no error.
        /// </summary>
        public bool IsValidate;
        #region IDataErrorInfo

        /// <summary>
        /// Latched flag: the indexer sets it to true once any lookup returns a message, and no
        /// member of this class sets it back to false.
        /// </summary>
        public bool error;
        

        public string Error
        {
            get { return string.Empty; }
        }



        /// <summary>
        /// A comment is required only when the approved quantity differs from the requested one.
        /// For example, requestQty 10 with approvedQty 8 sends approveComment to ValidateNotEmpty,
        /// while 10 with 10 skips the check. Every other column name yields an empty string.
        /// </summary>
        public string this[string columnName]
        {
            get
            {
                var error = string.Empty;
                if (IsValidate)
                {

                    if (columnName == "approveComment")
                    {
                        if (requestQty != approvedQty)
                        {
                            error = ValidateUtils.ValidateNotEmpty("Approved Comment", approveComment);
                        }
                    }
                }

                // The local error shadows the field, hence this.error; here the field only moves
                // from false to true.
                if (!this.error)
                {
                    this.error = !string.IsNullOrEmpty(error);
                }
                return error;
            }
        }

        /// <summary>
        /// Raises the change event so bound controls re-query the indexer, then reads the indexer
        /// directly so the error field is updated even with no view attached.
        /// </summary>
        public void ReValidate()
        {
            NotifyOfPropertyChange(() => approveComment);
            var _ = this["approveComment"];
        }




        #endregion
    }

    public static class PRTransformManagerExt
    {
        /// <summary>
        /// InjectFrom copies properties whose names and types match; properties with no counterpart
        /// keep their defaults.
        /// </summary>
        public static PRItemDetailVO TransformPR(this GenericTransformManager manager, poRequestDetailVO vo)
        {
            var dto = new PRItemDetailVO();
            dto.InjectFrom(vo);
            return dto;
        }

        public static poRequestDetailVO TransformBackPR(this GenericTransformManager manager, PRItemDetailVO vo)
        {
            var dto = new poRequestDetailVO();
            dto.InjectFrom(vo);

            // Runs after injection, so whatever it sets is not overwritten by the copy.
            BriviRen.Procurement.Infrastructure.Utils.ProcurementUtils.SetSpecificValue(dto);
            return dto;
        }
    }

    public static class Clonable
    {
        public static PRItemDetailVO Clone(this PRItemDetailVO itemVO)
        {
            // Delegates to the shared transform manager, with the same type as source and target.
            return ObjectTransformManager<GenericTransformManager>.Instance.Transform<PRItemDetailVO, PRItemDetailVO>(itemVO);
        }
    }
}
