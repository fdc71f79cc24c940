/*
 * Converts schedules between the service's replenishmentScheduleVO and the view's
 * ReplenishmentScheduleVO, returning null for null input in both directions. The day is stored as
 * one number: the day of month when scheduleType is 1, otherwise a one-based position in
 * DaysOfWeek. A runType of 0 means "Master" and any other value means "Special".
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BriviRen.Transformer.Procurement.Manager;
using BriviRen.WSProxy.WcfPurchaseService;
using BriviRen.Common;
using BriviRen.WSProxy.WcfMasterDataService;
using BriviRen.Common.Promotion;


namespace BriviRen.Procurement.Infrastructure.VO.Variance
{
    public static class ReplenishmentScheduleVOExt
    {
        public static ReplenishmentScheduleVO Transform(this GenericTransformManager manager,
            replenishmentScheduleVO vo)
        {
            ReplenishmentScheduleVO dto = null;
            if (vo != null)
            {
                dto = new ReplenishmentScheduleVO();
                dto.MailTo = vo.mailTo;
                dto.Hour = vo.hour;
                dto.Minute = vo.minute;
                // Assigning ScheduleType already sets SelectedTime and resets SelectedPeriod, and
                // the explicit SelectedTime below does the same again. SelectedPeriod is therefore
                // assigned last so the reset does not overwrite it.
                dto.ScheduleType = vo.scheduleType;
                if (vo.varianceIds != null)
                {
                    dto.varianceIds = vo.varianceIds.Select(x =>
                    {
                        // A null ID in the service array throws InvalidOperationException here.
                        return x.Value;
                    }).ToArray();
                }
                if (vo.scheduleType == 1)
                {
                    dto.SelectedTime = "Month";
                    dto.SelectedPeriod = vo.day.ToString();
                }
                else
                {
                    dto.SelectedTime = "Week";
                    // Day values above 1 index DaysOfWeek one-based, so 3 selects DaysOfWeek[2].
                    // Values of 1, 0 and below all select the first day.
                    if (vo.day > 1)
                    {
                        dto.SelectedPeriod = BriviRen.Common.MasterData.DaysOfWeek[vo.day - 1];
                    }
                    else
                    {
                        dto.SelectedPeriod = BriviRen.Common.MasterData.DaysOfWeek[0];
                    }
                }
                dto.Type = vo.runType == 0 ? "Master" : "Special";
            }
            return dto;


        }
        public static replenishmentScheduleVO TransformBack(
            this GenericTransformManager manager,
            ReplenishmentScheduleVO dto)
        {
            replenishmentScheduleVO vo = null;
            if (dto != null)
            {
                vo = new replenishmentScheduleVO();
                vo.daySpecified = true;
                vo.hour = dto.Hour;
                vo.minute = dto.Minute;
                vo.mailTo = dto.MailTo;
                vo.daySpecified = true;
                // IDs come from the selected Item objects rather than from varianceIds. With no
                // selection, vo.varianceIds stays unset.
                if (dto.SelectedVariance != null && dto.SelectedVariance.Count > 0)
                {
                    List<long?> varianceIds = new List<long?>();
                    Array.ForEach(dto.SelectedVariance.Cast<Item>().ToArray(), x =>
                    {
                        varianceIds.Add(Int64.Parse(x.ItemCode));
                    });

                    vo.varianceIds = varianceIds.ToArray();
                }
                vo.scheduleType = dto.ScheduleType;
                if (dto.ScheduleType == 1)
                {
                    // With no period the day defaults to 1, while a period that is not a number
                    // makes TryParse store 0.
                    int temp = 1;
                    if (dto.SelectedPeriod != null)
                    {
                        int.TryParse(dto.SelectedPeriod.ToString(), out temp);
                    }
                    vo.day = temp;
                }
                else
                {
                    // This reverses the weekday lookup in Transform: the third entry becomes 3,
                    // and a period missing from DaysOfWeek gives 0.
                    vo.day = BriviRen.Common.MasterData.DaysOfWeek.IndexOf(dto.SelectedPeriod) + 1;
                }
                // Only the exact text "Master" maps to 0; "Special" and any other text become 1.
                vo.runType = dto.Type.Equals("Master") ? 0 : 1;
            }
            return vo;
        }
    }
}
