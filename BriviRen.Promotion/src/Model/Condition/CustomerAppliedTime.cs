/*
 * Plain condition data holding integer Period, Comparison and Number values with no change
 * notification; the constructor does not set Type.
 */
using System;
using System.Linq.Expressions;
using BriviRen.Common.Promotion;
using BriviRen.Language;
using BriviRen.Promotion.Infrastructure.VO;

namespace BriviRen.Promotion.Model.Condition
{
	public class CustomerAppliedTime : ConditionBase
	{
        public int Period { get; set; }

        public int Comparison { get; set; }

		public int Number { get; set; }
		
		public CustomerAppliedTime() : base()
        {
        }
	}
}
