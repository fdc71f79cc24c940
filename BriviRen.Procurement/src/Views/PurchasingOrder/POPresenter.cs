/*
 * Wraps one purchase order row for display. SetDTO copies the row's number, name and date into the
 * inherited properties and looks up its counter, order type and status by code in the MasterData
 * lists. The string properties read those looked-up objects and yield null when no entry matched.
 * GetDTO hands back the same row that SetDTO received.
 */
using BriviRen.Procurement.Infrastructure.VO.PurchasingOrder;
using System;
using System.Linq;
using System.Linq.Expressions;

using BriviRen.Procurement.Infrastructure;

namespace BriviRen.Procurement.Views.PurchasingOrder
{
    public class POPresenter : SearchPOPresenter
    {
        public POItemVO dto { get; set; }

        /// <summary>
        /// The setter is empty because the text comes from Status, so anything a binding writes
        /// back is discarded; OrderTypeString and CounterString work the same way.
        /// </summary>
        public string StatusString
        {
            get
            {
                string res = null;
                if (Status != null)
                {
                    res = Status.Name;
                }
                return res;
            }
            set
            {
            }
        }

        public string OrderTypeString
        {
            get
            {
                string res = null;
                if (OrderType != null)
                {
                    res = OrderType.Name;
                }
                return res;
            }
            set
            {
            }
        }

        public string CounterString
        {
            get
            {
                string res = null;
                if (SelectedCounter != null)
                {
                    res = SelectedCounter.DisplayText;
                }
                return res;
            }
            set
            {
            }
        }

        public string Counter
        {
            get;
            set;
        }

        public POPresenter()
        {
        }

        public void SetDTO(POItemVO dto)
        {
            this.dto = dto;
            if (dto != null)
            {
                this.Number = dto.orderNumber;
                // Counter is built from the row itself, e.g. code C01 and name Main give "C01 -
                // Main", so it has text even when no MasterData counter matches and CounterString
                // is null.
                this.Counter = dto.counterCode + " - " + dto.counterName;
                this.CreateDate = dto.createdDate;
                SelectedCounter = MasterData.Counters.Where(x => x.inventoryCode.Equals(dto.counterCode)).FirstOrDefault();
                this.Name = dto.orderName;
                this.OrderType = MasterData.OrderTypes.Where(x => x.Code.Equals(dto.orderType)).FirstOrDefault();
                Status = MasterData.POStatus.Where(x => x.Code.Equals(dto.poStatus.ToString() ?? "")).FirstOrDefault();

                // The derived string properties have no setters that notify, so their change is
                // raised here, after the lookups they read.
                NotifyOfPropertyChange(() => this.OrderTypeString);
                NotifyOfPropertyChange(() => this.StatusString);
                NotifyOfPropertyChange(() => this.CounterString);
                NotifyOfPropertyChange(() => this.Counter);
            }
        }

        public POItemVO GetDTO()
        {
            return this.dto;
        }
    }
}
