using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Workflow.Activities.Rules;

namespace BriviRen.PromotionEngine.Parser
{
    /// <summary>
    /// Turns rule text into Windows Workflow rule conditions and actions, validated against the
    /// members of the target type (the text names them as this.Member). The workflow rules
    /// assembly parses such text in its own Parser class, which it does not make public, so that
    /// parser is reached by reflection.
    /// </summary>
    public class RuleParser
    {
        private static readonly Type parserType = typeof(RuleSet).Assembly.GetType("System.Workflow.Activities.Rules.Parser", true);

        private readonly object parser;

        public RuleParser(Type targetType)
        {
            RuleValidation validation = new RuleValidation(targetType, null);
            parser = Activator.CreateInstance(parserType, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public, null, new object[] { validation }, null);
        }

        /// <summary>
        /// Parses a boolean expression, e.g. this.PromotionEngine.RefreshRule() &amp;&amp; ...; a
        /// syntax error or an unknown member throws RuleSyntaxException.
        /// </summary>
        public RuleExpressionCondition ParseCondition(string expression)
        {
            return (RuleExpressionCondition)Invoke("ParseCondition", expression);
        }

        /// <summary>
        /// Parses statements separated by ';', e.g. BonusEngine.SetPromotion(...);BonusEngine.Discount(...).
        /// </summary>
        public List<RuleAction> ParseStatementList(string statements)
        {
            return (List<RuleAction>)Invoke("ParseStatementList", statements);
        }

        private object Invoke(string method, string text)
        {
            MethodInfo info = parserType.GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public, null, new Type[] { typeof(string) }, null);
            try
            {
                return info.Invoke(parser, new object[] { text });
            }
            catch (TargetInvocationException ex)
            {
                // The parser's own exception (RuleSyntaxException) is what callers log.
                if (ex.InnerException != null)
                {
                    ExceptionDispatchInfo.Capture(ex.InnerException).Throw();
                }
                throw;
            }
        }
    }
}
