/*
 * Declares the contract for routing-plan services as an abstract class built on
 * BriviRen.Security.ISSMBussinessService, with no implementation of its own. It covers searching,
 * adding and updating visit plans, reading the account info of a plan, and transfer items for an
 * employee over a date range. It also supplies the lookup lists behind them: statuses, weekdays,
 * units, activity types, categories, accounts and employees.
 */
using BriviRen.WSProxy;
using BriviRen.WSProxy.WcfSurveyService;
using System;
using System.Collections.Generic;
using BriviRen.Services.Models.RoutingPlan;

namespace BriviRen.Services.RoutingPlanServices
{
    public abstract class IRoutingPlanService : BriviRen.Security.ISSMBussinessService
    {
        #region Methods

        /// <summary>
        /// Implementations receive all four search criteria in one call and decide which of them
        /// filter the results.
        /// </summary>
        public abstract IEnumerable<VisitPlan> SearchRoutingPlan(string visitPlanID, string description, Status status, string employeeResponsibleID);

        public abstract bool UpdateRoutingPlan(VisitPlan visitPlan);

        public abstract bool AddRoutingPlan(VisitPlan visitPlan);

        public abstract IEnumerable<VisitPlanAccountInfo> GetAccountInfoListFromVisitPlan(VisitPlan visitPlan);

        public abstract IEnumerable<Status> GetStatusList();

        public abstract IEnumerable<Weekday> GetWeekdayList();

        public abstract IEnumerable<Unit> GetUnitList();

        public abstract IEnumerable<Unit> GetPrepTimeUnitList();

        public abstract IEnumerable<ActivityType> GetActivityTypeList();

        public abstract IEnumerable<Category> GetCategoryList();

        public abstract IEnumerable<Account> GetAccountList();

        public abstract IEnumerable<Employee> GetEmployeeList();

        /// <summary>
        /// Returns the account info for one employee, bounded by the validFrom to validTo range.
        /// </summary>
        public abstract IEnumerable<VisitPlanAccountInfo> GetTransferItem(Employee fromEmployee, DateTime validFrom, DateTime validTo);

        #endregion
    }
}
