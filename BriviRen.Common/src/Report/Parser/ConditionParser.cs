/*
 * Contracts for a condition builder, and for a parser that takes filter and condition strings and
 * returns a string.
 */
using System;

namespace BriviRen.Common.Report.Parser
{
    public interface IConditionParser
    {
        String build(String condition);
    }

    public interface IReportParser
    {
        void setFilter(String filter);

        void setCondition(String condition);

        String parse();
    }
}
