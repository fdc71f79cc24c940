/*
 * Holds an integer Comparison and a point count, NumOfEarningPoint, for an earning-point
 * condition; the constructor tags it Customer_Earning_Point_Type, and neither property raises
 * change notifications.
 */
using System;
using System.Linq.Expressions;
using BriviRen.Common.Promotion;
using BriviRen.Language;
using BriviRen.Promotion.Infrastructure.VO;

namespace BriviRen.Promotion.Model.Condition
{
	public class CustomerEarningPoint : ConditionBase
	{
        public int Comparison { get; set; }

        public int NumOfEarningPoint { get; set; }

        public CustomerEarningPoint()
            : base()
        {
            this.Type = ConditionType.Customer_Earning_Point_Type;
        }
	}
}
