/*
 * Backs the special-rule part of a replenishment variance: an order value, an include flag,
 * product classes and UPCs. ReplenishmentVarianceSpecialTypeVOExt maps it to and from the proxy's
 * specialRuleVO. Error starts true and is rewritten by every indexer lookup, and the order value
 * is checked only while Revalidate has the validate flag raised.
 */
using System;
using Caliburn.Micro;

namespace BriviRen.Procurement.Infrastructure.VO.Variance
{
    public class ReplenishmentVarianceSpecialTypeVO : PropertyChangedBase, System.ComponentModel.IDataErrorInfo
    {
        private decimal _orderValue;

        public ReplenishmentVarianceSpecialTypeVO()
        {
            OrderValue = 0;
            // Error starts true, so the rule counts as invalid until the indexer has been queried
            // at least once.
            Error = true;
        }

        public decimal OrderValue
        {
            get => _orderValue;
            set
            {
                _orderValue = value;
                NotifyOfPropertyChange(() => OrderValue);
            }
        }
        public string AppliedFor { get; set; }
        public string[] ProductClass { get; set; }
        public bool IsInclude { get; set; }
        public string[] UPC { get; set; }

        #region IDataErrorInfo Members
        string System.ComponentModel.IDataErrorInfo.Error => null;

        /// <summary>
        /// Every lookup overwrites Error, so it reflects only the last column queried. A lookup for
        /// any other column, or any lookup outside Revalidate, sets it to false.
        /// </summary>
        string System.ComponentModel.IDataErrorInfo.this[string columnName]
        {
            get
            {
                string error = null;

                if (validate)
                {
                    if (columnName == nameof(OrderValue))
                    {
                        // Passes the backing field to ValidateGreaterThanZero and returns that
                        // method's message.
                        error = BriviRen.Common.Utils.ValidateUtils.ValidateGreaterThanZero("Order Value", _orderValue);
                    }
                }
                if (String.IsNullOrEmpty(error))
                    Error = false;
                else
                    Error = true;

                return error;
            }
        }
        #endregion

        bool validate;
        /// <summary>
        /// Re-assigns OrderValue to raise its change event, so a bound view re-reads the indexer
        /// while validate is true.
        /// </summary>
        public void Revalidate()
        {
            validate = true;
            this.OrderValue = OrderValue;
            validate = false;
        }

        public bool Error { get; set; }

        /// <summary>
        /// Leaves OrderValue and AppliedFor unchanged; only the include flag and the two arrays are
        /// reset.
        /// </summary>
        public void ClearAll()
        {
            this.ProductClass = null;
            this.IsInclude = false;
            this.UPC = null;
        } 
    }

    public static class ReplenishmentVarianceSpecialTypeVOExt
    {
        /// <summary>
        /// Returns null for a null source; the arrays are assigned by reference, so the object and
        /// the proxy share the same array instances.
        /// </summary>
        public static ReplenishmentVarianceSpecialTypeVO Transform(this BriviRen.Transformer.Procurement.Manager.GenericTransformManager manager, BriviRen.WSProxy.WcfPurchaseService.specialRuleVO vo)
        {
            ReplenishmentVarianceSpecialTypeVO dto = null;
            if (vo != null)
            {
                dto = new ReplenishmentVarianceSpecialTypeVO();
                dto.IsInclude = vo.isInclude;
                dto.OrderValue = vo.orderValue;
                dto.ProductClass = vo.productClass;
                dto.UPC = vo.upcs;
            }
            return dto;
        }

        /// <summary>
        /// Always marks isInclude and orderValue as specified, so false and 0 are sent as well;
        /// AppliedFor has no counterpart here and is not sent.
        /// </summary>
        public static BriviRen.WSProxy.WcfPurchaseService.specialRuleVO TransformBack(this BriviRen.Transformer.Procurement.Manager.GenericTransformManager manager, ReplenishmentVarianceSpecialTypeVO dto)
        {
            BriviRen.WSProxy.WcfPurchaseService.specialRuleVO vo = null;
            if (dto != null)
            {
                vo = new BriviRen.WSProxy.WcfPurchaseService.specialRuleVO();
                vo.isInclude = dto.IsInclude;
                vo.isIncludeSpecified = true;
                vo.orderValue = dto.OrderValue;
                vo.orderValueSpecified = true;
                vo.productClass = dto.ProductClass;
                vo.upcs = dto.UPC;
            }

            return vo;
        }
    }
}
