// Stand-in for Enterprise Library 5 Security Application Block: only the members this code base calls.
using System;
using System.Collections.Generic;
using System.Security.Principal;

namespace Microsoft.Practices.EnterpriseLibrary.Security
{
    /// <summary>
    /// Authorizes against rule expressions of the Enterprise Library form:
    /// <c>R:Role</c> (principal.IsInRole), <c>I:Name</c> (identity name, case-insensitive),
    /// <c>*</c> (anyone), <c>?</c> (anonymous: identity not authenticated), combined with
    /// NOT, AND, OR (case-insensitive, in that order of precedence) and parentheses, e.g.
    /// <c>R:Cashier OR R:Manager</c> or <c>(R:Admin OR I:root) AND NOT ?</c>.
    /// A role or identity name runs up to a closing parenthesis, the end, or whitespace followed by
    /// AND/OR, so names may hold spaces ("R:Store Manager OR R:Cashier"); a name may also be written
    /// in brackets: <c>R:[Store Manager]</c>.
    /// </summary>
    public class AuthorizationRuleProvider : AuthorizationProvider
    {
        private readonly IDictionary<string, IAuthorizationRule> m_rules;

        public AuthorizationRuleProvider(IDictionary<string, IAuthorizationRule> authorizationRules)
        {
            if (authorizationRules == null)
            {
                throw new ArgumentNullException("authorizationRules");
            }
            m_rules = authorizationRules;
        }

        /// <summary>
        /// Evaluates the expression of the rule named <paramref name="ruleName"/> for the principal.
        /// Throws InvalidOperationException for an unknown rule and FormatException for an
        /// expression that does not parse.
        /// </summary>
        public override bool Authorize(IPrincipal principal, string ruleName)
        {
            if (principal == null)
            {
                throw new ArgumentNullException("principal");
            }
            if (string.IsNullOrEmpty(ruleName))
            {
                throw new ArgumentException("A rule name is required.", "ruleName");
            }

            IAuthorizationRule rule;
            if (!m_rules.TryGetValue(ruleName, out rule) || rule == null)
            {
                throw new InvalidOperationException(string.Format("The authorization rule '{0}' was not found.", ruleName));
            }

            var parser = new ExpressionParser(rule.Expression ?? string.Empty, principal);
            return parser.Evaluate();
        }

        /// <summary>
        /// Recursive-descent parser that evaluates while it parses.
        /// </summary>
        private sealed class ExpressionParser
        {
            private readonly string m_text;
            private readonly IPrincipal m_principal;
            private int m_position;

            public ExpressionParser(string text, IPrincipal principal)
            {
                m_text = text;
                m_principal = principal;
            }

            public bool Evaluate()
            {
                SkipSpaces();
                if (m_position >= m_text.Length)
                {
                    throw Error("the expression is empty");
                }
                bool result = ParseOr();
                SkipSpaces();
                if (m_position < m_text.Length)
                {
                    throw Error("unexpected text");
                }
                return result;
            }

            private bool ParseOr()
            {
                bool result = ParseAnd();
                while (TryKeyword("OR"))
                {
                    bool right = ParseAnd();
                    result = result || right;
                }
                return result;
            }

            private bool ParseAnd()
            {
                bool result = ParseNot();
                while (TryKeyword("AND"))
                {
                    bool right = ParseNot();
                    result = result && right;
                }
                return result;
            }

            private bool ParseNot()
            {
                if (TryKeyword("NOT"))
                {
                    return !ParseNot();
                }
                return ParsePrimary();
            }

            private bool ParsePrimary()
            {
                SkipSpaces();
                if (m_position >= m_text.Length)
                {
                    throw Error("an operand is missing");
                }

                char c = m_text[m_position];
                if (c == '(')
                {
                    m_position++;
                    bool result = ParseOr();
                    SkipSpaces();
                    if (m_position >= m_text.Length || m_text[m_position] != ')')
                    {
                        throw Error("')' is missing");
                    }
                    m_position++;
                    return result;
                }
                if (c == '*')
                {
                    m_position++;
                    return true;
                }
                if (c == '?')
                {
                    m_position++;
                    IIdentity identity = m_principal.Identity;
                    return identity == null || !identity.IsAuthenticated;
                }
                if (m_position + 1 < m_text.Length && m_text[m_position + 1] == ':')
                {
                    char kind = char.ToUpperInvariant(c);
                    if (kind == 'R' || kind == 'I')
                    {
                        m_position += 2;
                        string name = ReadName();
                        if (kind == 'R')
                        {
                            return m_principal.IsInRole(name);
                        }
                        IIdentity identity = m_principal.Identity;
                        return identity != null && string.Equals(identity.Name, name, StringComparison.OrdinalIgnoreCase);
                    }
                }
                throw Error("expected R:, I:, *, ?, NOT or '('");
            }

            private string ReadName()
            {
                SkipSpaces();
                string name;
                if (m_position < m_text.Length && m_text[m_position] == '[')
                {
                    int close = m_text.IndexOf(']', m_position + 1);
                    if (close < 0)
                    {
                        throw Error("']' is missing");
                    }
                    name = m_text.Substring(m_position + 1, close - m_position - 1);
                    m_position = close + 1;
                }
                else
                {
                    int end = m_position;
                    while (end < m_text.Length && m_text[end] != ')' && !OperatorFollows(end))
                    {
                        end++;
                    }
                    name = m_text.Substring(m_position, end - m_position).Trim();
                    m_position = end;
                }

                if (name.Length == 0)
                {
                    throw Error("a name is missing");
                }
                return name;
            }

            /// <summary>
            /// True when whitespace at <paramref name="index"/> starts " AND " or " OR ".
            /// </summary>
            private bool OperatorFollows(int index)
            {
                if (!char.IsWhiteSpace(m_text[index]))
                {
                    return false;
                }
                int start = index;
                while (start < m_text.Length && char.IsWhiteSpace(m_text[start]))
                {
                    start++;
                }
                return KeywordAt(start, "AND") || KeywordAt(start, "OR");
            }

            private bool KeywordAt(int index, string keyword)
            {
                if (index + keyword.Length > m_text.Length
                    || string.Compare(m_text, index, keyword, 0, keyword.Length, StringComparison.OrdinalIgnoreCase) != 0)
                {
                    return false;
                }
                int after = index + keyword.Length;
                return after == m_text.Length || char.IsWhiteSpace(m_text[after]) || m_text[after] == '(';
            }

            private bool TryKeyword(string keyword)
            {
                SkipSpaces();
                if (KeywordAt(m_position, keyword))
                {
                    m_position += keyword.Length;
                    return true;
                }
                return false;
            }

            private void SkipSpaces()
            {
                while (m_position < m_text.Length && char.IsWhiteSpace(m_text[m_position]))
                {
                    m_position++;
                }
            }

            private FormatException Error(string problem)
            {
                return new FormatException(string.Format(
                    "Authorization expression '{0}' is invalid at position {1}: {2}.", m_text, m_position, problem));
            }
        }
    }
}
