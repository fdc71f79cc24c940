using System;
using System.Collections.Generic;
using BriviRen.Security;

namespace BriviRen.Services.BalanceServices
{
    /// <summary>
    /// Interface IDebtListService.
    /// </summary>
    /// <seealso cref="BriviRen.Security.ISSMBussinessService" />
    public abstract class IDebtListService : ISSMBussinessService
    {
        /// <summary>
        /// Gets the year list.
        /// </summary>
        /// <returns>List&lt;System.String&gt;.</returns>
        public abstract List<string> getYearList();

        /// <summary>
        /// Gets the month list.
        /// </summary>
        /// <returns>List&lt;System.String&gt;.</returns>
        public abstract List<string> getMonthList();

        /// <summary>
        /// Gets the quarter list.
        /// </summary>
        /// <returns>List&lt;System.String&gt;.</returns>
        public abstract List<string> getQuarterList();

        /// <summary>
        /// Gets the type list.
        /// </summary>
        /// <returns>List&lt;System.String&gt;.</returns>
        public abstract List<string> getTypeList();

        /// <summary>
        /// Gets the dept list.
        /// </summary>
        /// <returns>List&lt;Debt&gt;.</returns>
        public abstract List<Debt> getDeptList();

        /// <summary>
        /// Gets the dept list.
        /// </summary>
        /// <param name="year">The year.</param>
        /// <param name="quarter">The quarter.</param>
        /// <param name="month">The month.</param>
        /// <param name="from">From.</param>
        /// <param name="to">To.</param>
        /// <returns>List&lt;Debt&gt;.</returns>
        public abstract List<Debt> getDeptList(string year, string quarter, string month, DateTime? from, DateTime? to);

        /// <summary>
        /// Gets the dept list.
        /// </summary>
        /// <param name="quarter">The quarter.</param>
        /// <returns>List&lt;Debt&gt;.</returns>
        public abstract List<Debt> getDeptList(int quarter);

    }

    
}
