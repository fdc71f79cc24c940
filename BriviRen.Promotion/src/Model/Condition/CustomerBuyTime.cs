/*
 * Bindable condition about a customer's purchases. It holds integer Comparison, Period and
 * NumOfBuy values and two flags, newCustomer and GroupBuyerTime. Each property setter stores its
 * value and then raises a change notification for that property only. The constructor does not set
 * Type.
 */
using System;
using System.Linq.Expressions;
using BriviRen.Common.Promotion;
using BriviRen.Language;
using BriviRen.Promotion.Infrastructure.VO;

namespace BriviRen.Promotion.Model.Condition
{
	public class CustomerBuyTime : ConditionBase
	{

        /// <summary>
        /// Starts true. This is a public field, so writing it directly raises no newCustomer
        /// notification.
        /// </summary>
        public bool _newCustomer = true;
		
		public CustomerBuyTime() : base()
        {
        }

		/// <summary>
		/// This field backs Comparison.
		/// </summary>
		private int _selectedCondition;
		public int Comparison
		{
			get
			{
			    return _selectedCondition;
			}
			set
			{
			    _selectedCondition = value;
                NotifyOfPropertyChange(() => this.Comparison);
			}
		}

        public bool newCustomer
        {
            get
            {
                return _newCustomer;
            }

            set
            {
                _newCustomer = value;
                NotifyOfPropertyChange(() => this.newCustomer);
            }
        }
		
		/// <summary>
		/// This field backs Period.
		/// </summary>
		private int _selectedTime;
		public int Period
		{
            get
            {
                return _selectedTime;
            }
			set
			{
			    _selectedTime = value;
                NotifyOfPropertyChange(() => this.Period);
			}
		}
		
		private int _numOfBuy;
		public int NumOfBuy
		{
            get
            {
                return _numOfBuy;
            }
			set
			{
			    _numOfBuy = value;
                NotifyOfPropertyChange(() => NumOfBuy);
			}
		}

        /// <summary>
        /// Starts false. Like _newCustomer it is public, and a direct write skips the
        /// GroupBuyerTime notification.
        /// </summary>
        public bool _groupBuyerTime=false;
        public bool GroupBuyerTime
        {
            get
            {
                return _groupBuyerTime;
            }
            set
            {
                _groupBuyerTime = value;
                NotifyOfPropertyChange(()=>GroupBuyerTime);
            }
        }
    }
}
