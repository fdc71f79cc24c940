using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

namespace BriviRen.Services.LocalService.Impl
{
    /// <summary>
    /// Turns the search criteria of the service proxies (searchTextVO, searchDateVO) into filters
    /// on the local database queries, so one criterion object serves the online and the local
    /// search. Each proxy has its own criterion types, hence one overload per proxy.
    /// </summary>
    internal static class LocalQueryHelper
    {
        /// <summary>
        /// Narrows the query by one text criterion. A row passes when one of the named properties
        /// meets every part the criterion sets: eq (equal), like (contains) and in (one of the
        /// list). A null criterion, or one with nothing set, leaves the query unchanged.
        /// </summary>
        internal static IQueryable<T> WhereText<T>(IQueryable<T> query, WSProxy.WcfInventoryService.searchTextVO criterion, params string[] properties)
        {
            return criterion == null ? query : WhereText(query, criterion.eq, criterion.like, criterion.@in, properties);
        }

        internal static IQueryable<T> WhereText<T>(IQueryable<T> query, WSProxy.WcfCustomerService.searchTextVO criterion, params string[] properties)
        {
            return criterion == null ? query : WhereText(query, criterion.eq, criterion.like, criterion.@in, properties);
        }

        internal static IQueryable<T> WhereText<T>(IQueryable<T> query, WSProxy.WcfSurveyService.searchTextVO criterion, params string[] properties)
        {
            return criterion == null ? query : WhereText(query, criterion.eq, criterion.like, criterion.@in, properties);
        }

        /// <summary>
        /// The criterion as its parts. Empty eq and like count as not set, and so does an empty
        /// list.
        /// </summary>
        internal static IQueryable<T> WhereText<T>(IQueryable<T> query, string eq, string like, string[] inList, params string[] properties)
        {
            bool hasEq = !string.IsNullOrEmpty(eq);
            bool hasLike = !string.IsNullOrEmpty(like);
            bool hasIn = inList != null && inList.Length > 0;
            if (!hasEq && !hasLike && !hasIn)
            {
                return query;
            }

            ParameterExpression row = Expression.Parameter(typeof(T), "x");
            Expression anyProperty = null;
            foreach (string property in properties)
            {
                Expression value = Expression.Property(row, property);
                Expression match = null;
                if (hasEq)
                {
                    match = Expression.Equal(value, Expression.Constant(eq, typeof(string)));
                }
                if (hasLike)
                {
                    Expression contains = Expression.AndAlso(
                        Expression.NotEqual(value, Expression.Constant(null, typeof(string))),
                        Expression.Call(value, typeof(string).GetMethod("Contains", new[] { typeof(string) }), Expression.Constant(like, typeof(string))));
                    match = match == null ? contains : Expression.AndAlso(match, contains);
                }
                if (hasIn)
                {
                    List<string> list = inList.ToList();
                    Expression inValues = Expression.Call(Expression.Constant(list), typeof(List<string>).GetMethod("Contains", new[] { typeof(string) }), value);
                    match = match == null ? inValues : Expression.AndAlso(match, inValues);
                }
                anyProperty = anyProperty == null ? match : Expression.OrElse(anyProperty, match);
            }
            return query.Where(Expression.Lambda<Func<T, bool>>(anyProperty, row));
        }

        /// <summary>
        /// Narrows the query by a date criterion on one DateTime or nullable DateTime property:
        /// eq keeps the rows of that calendar day, ge and le bound the range (both ends
        /// included). A part counts only when its Specified flag is set; a row without a date
        /// never passes a set part.
        /// </summary>
        internal static IQueryable<T> WhereDate<T>(IQueryable<T> query, WSProxy.WcfCustomerService.searchDateVO criterion, string property)
        {
            if (criterion == null)
            {
                return query;
            }
            return WhereDate(query,
                criterion.eqSpecified ? criterion.eq : (DateTime?)null,
                criterion.geSpecified ? criterion.ge : (DateTime?)null,
                criterion.leSpecified ? criterion.le : (DateTime?)null,
                property);
        }

        internal static IQueryable<T> WhereDate<T>(IQueryable<T> query, WSProxy.WcfSurveyService.searchDateVO criterion, string property)
        {
            if (criterion == null)
            {
                return query;
            }
            return WhereDate(query,
                criterion.eqSpecified ? criterion.eq : (DateTime?)null,
                criterion.geSpecified ? criterion.ge : (DateTime?)null,
                criterion.leSpecified ? criterion.le : (DateTime?)null,
                property);
        }

        internal static IQueryable<T> WhereDate<T>(IQueryable<T> query, DateTime? eq, DateTime? ge, DateTime? le, string property)
        {
            if (eq.HasValue)
            {
                query = WhereCompare(query, property, eq.Value.Date, ExpressionType.GreaterThanOrEqual);
                query = WhereCompare(query, property, eq.Value.Date.AddDays(1), ExpressionType.LessThan);
            }
            if (ge.HasValue)
            {
                query = WhereCompare(query, property, ge.Value, ExpressionType.GreaterThanOrEqual);
            }
            if (le.HasValue)
            {
                query = WhereCompare(query, property, le.Value, ExpressionType.LessThanOrEqual);
            }
            return query;
        }

        private static IQueryable<T> WhereCompare<T>(IQueryable<T> query, string property, DateTime bound, ExpressionType comparison)
        {
            ParameterExpression row = Expression.Parameter(typeof(T), "x");
            Expression value = Expression.Property(row, property);
            Expression limit = Expression.Constant(bound, value.Type);
            Expression test = Expression.MakeBinary(comparison, value, limit);
            return query.Where(Expression.Lambda<Func<T, bool>>(test, row));
        }
    }
}
