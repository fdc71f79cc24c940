/*
 * Builds and serves authorization rules for the Enterprise Library security block. InitRuleList
 * turns arrays of role and operation names into one rule per operation, kept in a dictionary keyed
 * by operation name; getRuleExpression and GetRuleList read that dictionary. InitRuleList must run
 * before lookups find anything, since the dictionary starts empty.
 */
using BriviRen.Security;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;
using Microsoft.Practices.EnterpriseLibrary.Security;
using System;
using System.Collections.Generic;

namespace BriviRen.Services.MasterDataServices
{
    internal class CALDAVIOSecurityDataProvider : ISSMRuleDataProvider
    {
        /// <summary>
        /// Stored from the constructor argument.
        /// </summary>
        private ISSMMasterDataService masterDataService;

        private Dictionary<string, IAuthorizationRule> authorizationRules = new Dictionary<string, IAuthorizationRule>();

        public CALDAVIOSecurityDataProvider(ISSMMasterDataService p_masterDataService)
        {
            masterDataService = p_masterDataService;
        }

        /// <summary>
        /// Checks ContainsKey first, so an unknown rule name gives an empty string instead of a
        /// KeyNotFoundException.
        /// </summary>
        public string getRuleExpression(string ruleName)
        {
            string strReturn = string.Empty;
            if (authorizationRules.ContainsKey(ruleName))
            {
                strReturn = authorizationRules[ruleName].Expression;
            }

            return strReturn;
        }

        public bool InitRuleList(string[] p_strRolesName, string[] p_strOperationsName)
        {
            // Cleared before the try, so each call replaces the earlier rules, and even a call
            // that fails leaves the old set gone.
            authorizationRules.Clear();
            bool isResult = false;
            try
            {
                // If either array is null, no rules are added, yet the method still returns true
                // with an empty list.
                if (p_strRolesName != null && p_strOperationsName != null)
                {
                    foreach (string item in p_strOperationsName)
                    {
                        string strExpression = string.Empty;
                        // The separator goes only between roles, so roles {"Admin","Cashier"} give
                        // "R:Admin OR R:Cashier" for every operation; an empty roles array gives
                        // an empty expression.
                        foreach (string str in p_strRolesName)
                        {
                            if (!string.IsNullOrWhiteSpace(strExpression))
                            {
                                strExpression += " OR ";
                            }

                            strExpression += "R:" + str;
                        }
                        // Dictionary.Add throws on a repeated operation name; the catch then hands
                        // the error to the policy and returns false, keeping the rules added
                        // before it.
                        authorizationRules.Add(item, new CALDAVIOAuthorizationRuleData(item, strExpression));
                    }
                }

                isResult = true;
            }
            catch (Exception ex)
            {
                // Errors go to the exception policy named "Data Access Policy" instead of
                // propagating.
                ExceptionPolicy.HandleException(ex, "Data Access Policy");
            }

            return isResult;
        }

        /// <summary>
        /// Returns the live dictionary, not a copy, so a later InitRuleList clears and refills what
        /// a caller already holds.
        /// </summary>
        public Dictionary<string, IAuthorizationRule> GetRuleList()
        {
            return authorizationRules;
        }
    }
}
