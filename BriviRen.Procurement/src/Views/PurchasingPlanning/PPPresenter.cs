/*
 * Fills and reads back a purchase-planning item's header fields through the inherited
 * SearchPPPresenter properties and ItemDataContext. A caller hands in the item with SetDTO, and
 * the constructor hooks LoadData to LoadDataDone. Once the base signals that its data is loaded,
 * LoadData copies the fields in, picks the planner and assignee from ItemDataContext.Source1 and
 * Source2 by code, and registers both as required selections. GetDTO writes the edited year, month
 * and staff back into the same object.
 */
namespace BriviRen.Procurement.Views.PurchasingPlanning
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows;

    using BriviRen.Framework;
    using BriviRen.Procurement.Infrastructure;
    using BriviRen.Procurement.Services;
    using BriviRen.Procurement.Views.PurchasingRequest;
    using BriviRen.ServicesInterface;
    using BriviRen.Procurement.Views.Replenishment;
    using BriviRen.Procurement.Infrastructure.VO.PurchasingPlanning;
    using BriviRen.WSProxy.WcfUserService;

    public class PPPresenter : SearchPPPresenter
    {
        #region Properties


        /// <summary>
        /// Item being edited. GetDTO changes and returns this same instance, so SetDTO must run
        /// before GetDTO.
        /// </summary>
        private PPItemVO dto
        {
            get;
            set;
        }

        #endregion
        #region Contructors

        public PPPresenter():base()
        {
            LoadDataDone += new LoadData(LoadData);
        }

        #endregion

        #region Public Methods

        public void SetDTO(PPItemVO dto)
        {
            this.dto = dto;
        }

        public void LoadData()
        {
            // With no item set, only the validation rules below are registered.
            if (dto != null)
            {
                CreateDate = dto.createdDate;

                PPNo = dto.poPlanningNumber != null ? dto.poPlanningNumber : "";

                Year = dto.year;
                Month = dto.month;
                Brand = dto.brandCode + " - " + dto.brandName;
                // The planner is matched on Code. When nothing matches, condition11 keeps whatever
                // value it already had.
                if(dto.plannerCode != null && ItemDataContext.Source1 != null)
                {
                    staffVO staffVO = ItemDataContext.Source1.Cast<staffVO>().Where(x => x.Code.Equals(dto.plannerCode)).FirstOrDefault();
                    if(staffVO != null)
                    {
                        ItemDataContext.condition11 = staffVO;
                    }
                }

                // The assignee is matched the same way against Source2 and goes into condition12.
                if (dto.assigneeCode != null && ItemDataContext.Source2 != null)
                {
                    staffVO staffVO = ItemDataContext.Source2.Cast<staffVO>().Where(x => x.Code.Equals(dto.assigneeCode)).FirstOrDefault();
                    if(staffVO != null)
                    {
                        ItemDataContext.condition12 = staffVO;
                    }
                }
            }
            // Keys name the ItemDataContext selections to check, and values are their localized
            // field labels.
            Dictionary<string, string> valids = new Dictionary<string, string>();
            valids.Add("condition11", ResourceDelegate.Get("AddPurchasePlanning/Planner"));
            valids.Add("condition12", ResourceDelegate.Get("AddPurchasePlanning/Assignee"));

            ItemDataContext.SetValidate(valids);
        }

        public bool Revalidate()
        {
            // Runs the rules registered at the end of LoadData.
            return ItemDataContext.Validate();
        }
        #endregion

        public PPItemVO GetDTO()
        {
            this.dto.year = Year;
            this.dto.month = Month;

            // Staff are written back with staffCode and Name. When a selection is empty, the
            // stored code and name stay unchanged.
            if(ItemDataContext.condition11 != null)
            {
                staffVO staffVO = ItemDataContext.condition11 as staffVO;
                this.dto.plannerCode = staffVO.staffCode;
                this.dto.plannerName = staffVO.Name;
            }

            if(ItemDataContext.condition12 != null)
            {
                staffVO staffVO = ItemDataContext.condition12 as staffVO;
                this.dto.assigneeCode = staffVO.staffCode;
                this.dto.assigneeName = staffVO.Name;
            }

            return this.dto;
        }
    }
}
