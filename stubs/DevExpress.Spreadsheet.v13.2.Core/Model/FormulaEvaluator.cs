// Shared in-memory workbook model behind the stand-ins for the DevExpress.Spreadsheet (13.2) and
// SpreadsheetGear workbook APIs: a small formula evaluator for the values that callers read
// back (a formula cell's Value, SpreadsheetGear's EvaluateValue). It knows the operators and
// the functions these formulas use (SUM, SUMIF, COUNT, COUNTA, COUNTIF, IF, IFERROR, ROUND...);
// an unknown function gives #NAME?.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace SpreadsheetModel
{
    /// <summary>A reference met while evaluating: an area of a sheet.</summary>
    internal sealed class RangeValue
    {
        public SheetData Sheet;
        public Area Area;

        public IEnumerable<object> Values()
        {
            var area = Area;
            if (area.IsWholeColumns || area.IsWholeRows)
            {
                var used = Sheet.UsedArea(false);
                if (used == null)
                {
                    yield break;
                }
                area = area.Intersect(used.Value);
                if (area.Bottom < area.Top || area.Right < area.Left)
                {
                    yield break;
                }
            }
            foreach (var e in Sheet.CellsIn(area))
            {
                yield return Sheet.GetValue(e.Row, e.Column);
            }
        }

        /// <summary>Every cell of the area in order, empty ones as null (for paired ranges).</summary>
        public object[] Grid(int rows, int columns)
        {
            var result = new object[rows * columns];
            for (int r = 0; r < rows; r++)
            {
                for (int c = 0; c < columns; c++)
                {
                    result[r * columns + c] = Sheet.GetValue(Area.Top + r, Area.Left + c);
                }
            }
            return result;
        }
    }

    internal sealed class FormulaEvaluator
    {
        private readonly WorkbookData m_workbook;
        private readonly SheetData m_sheet;
        private readonly int m_row;
        private readonly int m_column;
        private List<Token> m_tokens;
        private int m_pos;

        private FormulaEvaluator(WorkbookData workbook, SheetData sheet, int row, int column)
        {
            m_workbook = workbook;
            m_sheet = sheet;
            m_row = row;
            m_column = column;
        }

        public static object Evaluate(WorkbookData workbook, SheetData sheet, string formula, int row, int column)
        {
            if (formula == null)
            {
                return null;
            }
            var evaluator = new FormulaEvaluator(workbook, sheet, row, column);
            evaluator.m_tokens = FormulaText.Tokenize(formula).Where(t => t.Kind != TokenKind.Space && !(t.Start == 0 && t.Text == "=")).ToList();
            evaluator.m_pos = 0;
            Func<object> expression = evaluator.ParseComparison();
            if (evaluator.m_pos < evaluator.m_tokens.Count)
            {
                return ErrorValue.Name;
            }
            var result = expression();
            var range = result as RangeValue;
            if (range != null)
            {
                result = evaluator.Implicit(range);
            }
            return result;
        }

        // ---------------------------------------------------------------- parser

        private Token Peek
        {
            get { return m_pos < m_tokens.Count ? m_tokens[m_pos] : null; }
        }

        private bool IsOperator(string text)
        {
            var t = Peek;
            return t != null && t.Kind == TokenKind.Operator && t.Text == text;
        }

        private Func<object> ParseComparison()
        {
            var left = ParseConcat();
            while (Peek != null && Peek.Kind == TokenKind.Operator && (Peek.Text == "=" || Peek.Text == "<>" || Peek.Text == "<" || Peek.Text == ">" || Peek.Text == "<=" || Peek.Text == ">="))
            {
                string op = Peek.Text;
                m_pos++;
                var l = left;
                var right = ParseConcat();
                left = () => Compare(op, Scalar(l()), Scalar(right()));
            }
            return left;
        }

        private Func<object> ParseConcat()
        {
            var left = ParseAdditive();
            while (IsOperator("&"))
            {
                m_pos++;
                var l = left;
                var right = ParseAdditive();
                left = () =>
                {
                    object a = Scalar(l()), b = Scalar(right());
                    if (a is ErrorValue)
                    {
                        return a;
                    }
                    if (b is ErrorValue)
                    {
                        return b;
                    }
                    return ToText(a) + ToText(b);
                };
            }
            return left;
        }

        private Func<object> ParseAdditive()
        {
            var left = ParseMultiplicative();
            while (IsOperator("+") || IsOperator("-"))
            {
                string op = Peek.Text;
                m_pos++;
                var l = left;
                var right = ParseMultiplicative();
                left = () => Arithmetic(op, Scalar(l()), Scalar(right()));
            }
            return left;
        }

        private Func<object> ParseMultiplicative()
        {
            var left = ParsePower();
            while (IsOperator("*") || IsOperator("/"))
            {
                string op = Peek.Text;
                m_pos++;
                var l = left;
                var right = ParsePower();
                left = () => Arithmetic(op, Scalar(l()), Scalar(right()));
            }
            return left;
        }

        private Func<object> ParsePower()
        {
            var left = ParseUnary();
            while (IsOperator("^"))
            {
                m_pos++;
                var l = left;
                var right = ParseUnary();
                left = () => Arithmetic("^", Scalar(l()), Scalar(right()));
            }
            return left;
        }

        private Func<object> ParseUnary()
        {
            if (IsOperator("-"))
            {
                m_pos++;
                var operand = ParseUnary();
                return () => Arithmetic("*", -1d, Scalar(operand()));
            }
            if (IsOperator("+"))
            {
                m_pos++;
                return ParseUnary();
            }
            var primary = ParsePostfix();
            return primary;
        }

        private Func<object> ParsePostfix()
        {
            var primary = ParsePrimary();
            while (IsOperator("%"))
            {
                m_pos++;
                var p = primary;
                primary = () => Arithmetic("/", Scalar(p()), 100d);
            }
            return primary;
        }

        private Func<object> ParsePrimary()
        {
            var t = Peek;
            if (t == null)
            {
                throw new FormatException("The formula ends too early.");
            }
            m_pos++;
            switch (t.Kind)
            {
                case TokenKind.Number:
                    {
                        double d = double.Parse(t.Text, NumberStyles.Float, CultureInfo.InvariantCulture);
                        return () => d;
                    }
                case TokenKind.Text:
                    {
                        string s = t.Text;
                        return () => s;
                    }
                case TokenKind.Bool:
                    {
                        bool b = string.Equals(t.Text, "TRUE", StringComparison.OrdinalIgnoreCase);
                        return () => b;
                    }
                case TokenKind.Error:
                    {
                        var e = ErrorValue.FromText(t.Text) ?? ErrorValue.Value;
                        return () => e;
                    }
                case TokenKind.Reference:
                    {
                        var sheet = t.Sheet != null ? m_workbook.FindSheet(t.Sheet) : m_sheet;
                        var area = t.Area;
                        if (sheet == null)
                        {
                            return () => ErrorValue.Reference;
                        }
                        return () => new RangeValue { Sheet = sheet, Area = area };
                    }
                case TokenKind.Name:
                    {
                        var name = m_workbook.FindName(t.Text, m_sheet);
                        return () =>
                        {
                            if (name == null)
                            {
                                return ErrorValue.Name;
                            }
                            SheetData sheet;
                            Area area;
                            if (m_workbook.TryResolveName(name, out sheet, out area))
                            {
                                return new RangeValue { Sheet = sheet, Area = area };
                            }
                            return Evaluate(m_workbook, name.Scope ?? m_sheet, name.RefersTo, m_row, m_column);
                        };
                    }
                case TokenKind.OpenParen:
                    {
                        var inner = ParseComparison();
                        Expect(TokenKind.CloseParen);
                        return inner;
                    }
                case TokenKind.Function:
                    {
                        string name = t.Text.Trim().ToUpperInvariant();
                        if (name.StartsWith("_XLFN.", StringComparison.Ordinal))
                        {
                            name = name.Substring(6);
                        }
                        Expect(TokenKind.OpenParen);
                        var args = new List<Func<object>>();
                        if (Peek != null && Peek.Kind == TokenKind.CloseParen)
                        {
                            m_pos++;
                        }
                        else
                        {
                            while (true)
                            {
                                if (Peek != null && (Peek.Kind == TokenKind.Separator || Peek.Kind == TokenKind.CloseParen))
                                {
                                    args.Add(() => null);
                                }
                                else
                                {
                                    args.Add(ParseComparison());
                                }
                                var next = Peek;
                                if (next == null)
                                {
                                    throw new FormatException("Missing ')'.");
                                }
                                m_pos++;
                                if (next.Kind == TokenKind.CloseParen)
                                {
                                    break;
                                }
                                if (next.Kind != TokenKind.Separator)
                                {
                                    throw new FormatException("Unexpected " + next.Text);
                                }
                            }
                        }
                        return () => Call(name, args);
                    }
            }
            throw new FormatException("Unexpected " + t.Text);
        }

        private void Expect(TokenKind kind)
        {
            if (Peek == null || Peek.Kind != kind)
            {
                throw new FormatException("Expected " + kind);
            }
            m_pos++;
        }

        // ---------------------------------------------------------------- values

        private object Implicit(RangeValue range)
        {
            var a = range.Area;
            if (a.IsSingleCell)
            {
                return range.Sheet.GetValue(a.Top, a.Left);
            }
            if (a.Left == a.Right && m_row >= a.Top && m_row <= a.Bottom)
            {
                return range.Sheet.GetValue(m_row, a.Left);
            }
            if (a.Top == a.Bottom && m_column >= a.Left && m_column <= a.Right)
            {
                return range.Sheet.GetValue(a.Top, m_column);
            }
            return ErrorValue.Value;
        }

        private object Scalar(object value)
        {
            var range = value as RangeValue;
            return range != null ? Implicit(range) : value;
        }

        private static string ToText(object value)
        {
            if (value == null)
            {
                return string.Empty;
            }
            if (value is bool)
            {
                return (bool)value ? "TRUE" : "FALSE";
            }
            if (value is double)
            {
                return NumberFormats.FormatGeneral((double)value, CultureInfo.InvariantCulture);
            }
            return Convert.ToString(value, CultureInfo.InvariantCulture);
        }

        /// <summary>A value as a number, or an ErrorValue when it is not one.</summary>
        private static object ToNumber(object value)
        {
            if (value == null)
            {
                return 0d;
            }
            if (value is double)
            {
                return value;
            }
            if (value is bool)
            {
                return (bool)value ? 1d : 0d;
            }
            if (value is ErrorValue)
            {
                return value;
            }
            var s = value as string;
            if (s != null)
            {
                double d;
                if (double.TryParse(s, NumberStyles.Any, CultureInfo.InvariantCulture, out d))
                {
                    return d;
                }
                DateTime date;
                if (DateTime.TryParse(s, CultureInfo.CurrentCulture, DateTimeStyles.None, out date))
                {
                    return date.ToOADate();
                }
                return ErrorValue.Value;
            }
            return Convert.ToDouble(value, CultureInfo.InvariantCulture);
        }

        private static object ToBool(object value)
        {
            if (value == null)
            {
                return false;
            }
            if (value is bool)
            {
                return value;
            }
            if (value is double)
            {
                return (double)value != 0;
            }
            if (value is ErrorValue)
            {
                return value;
            }
            var s = value as string;
            if (string.Equals(s, "TRUE", StringComparison.OrdinalIgnoreCase))
            {
                return true;
            }
            if (string.Equals(s, "FALSE", StringComparison.OrdinalIgnoreCase))
            {
                return false;
            }
            return ErrorValue.Value;
        }

        private static object Arithmetic(string op, object a, object b)
        {
            a = ToNumber(a);
            if (a is ErrorValue)
            {
                return a;
            }
            b = ToNumber(b);
            if (b is ErrorValue)
            {
                return b;
            }
            double x = (double)a, y = (double)b;
            switch (op)
            {
                case "+":
                    return x + y;
                case "-":
                    return x - y;
                case "*":
                    return x * y;
                case "/":
                    if (y == 0)
                    {
                        return ErrorValue.DivisionByZero;
                    }
                    return x / y;
                default:
                    // A negative base with a fractional exponent gives NaN here, and 0^0 gives 1,
                    // where Excel gives #NUM! for both.
                    return Math.Pow(x, y);
            }
        }

        private static object Compare(string op, object a, object b)
        {
            if (a is ErrorValue)
            {
                return a;
            }
            if (b is ErrorValue)
            {
                return b;
            }
            int c = CompareValues(a, b);
            switch (op)
            {
                case "=":
                    return c == 0;
                case "<>":
                    return c != 0;
                case "<":
                    return c < 0;
                case ">":
                    return c > 0;
                case "<=":
                    return c <= 0;
                default:
                    return c >= 0;
            }
        }

        /// <summary>Excel's order: numbers &lt; text &lt; booleans; an empty value acts as 0, "" or FALSE.</summary>
        private static int CompareValues(object a, object b)
        {
            if (a == null)
            {
                a = b is string ? (object)string.Empty : b is bool ? (object)false : 0d;
            }
            if (b == null)
            {
                b = a is string ? (object)string.Empty : a is bool ? (object)false : 0d;
            }
            int ra = Rank(a), rb = Rank(b);
            if (ra != rb)
            {
                return ra.CompareTo(rb);
            }
            if (a is double)
            {
                return ((double)a).CompareTo((double)b);
            }
            if (a is bool)
            {
                return ((bool)a).CompareTo((bool)b);
            }
            return string.Compare((string)a, (string)b, StringComparison.OrdinalIgnoreCase);
        }

        private static int Rank(object value)
        {
            if (value is double)
            {
                return 0;
            }
            if (value is string)
            {
                return 1;
            }
            return 2;
        }

        // ---------------------------------------------------------------- functions

        /// <summary>The values of the arguments, ranges flattened; 'direct' tells whether each was typed in.</summary>
        private IEnumerable<KeyValuePair<object, bool>> Flatten(IEnumerable<Func<object>> args)
        {
            foreach (var arg in args)
            {
                var value = arg();
                var range = value as RangeValue;
                if (range != null)
                {
                    foreach (var v in range.Values())
                    {
                        yield return new KeyValuePair<object, bool>(v, false);
                    }
                }
                else
                {
                    yield return new KeyValuePair<object, bool>(value, true);
                }
            }
        }

        /// <summary>The numbers of the arguments as SUM takes them; the first error met, if any.</summary>
        private object Numbers(IEnumerable<Func<object>> args, List<double> numbers)
        {
            foreach (var pair in Flatten(args))
            {
                var v = pair.Key;
                if (v is ErrorValue)
                {
                    return v;
                }
                if (v is double)
                {
                    numbers.Add((double)v);
                }
                else if (pair.Value && v != null)
                {
                    var n = ToNumber(v);
                    if (n is ErrorValue)
                    {
                        return n;
                    }
                    numbers.Add((double)n);
                }
            }
            return null;
        }

        private object Call(string name, List<Func<object>> args)
        {
            var numbers = new List<double>();
            object error;
            switch (name)
            {
                case "SUM":
                    error = Numbers(args, numbers);
                    return error ?? numbers.Sum();
                case "AVERAGE":
                    error = Numbers(args, numbers);
                    if (error != null)
                    {
                        return error;
                    }
                    return numbers.Count == 0 ? (object)ErrorValue.DivisionByZero : numbers.Average();
                case "MIN":
                    error = Numbers(args, numbers);
                    return error ?? (numbers.Count == 0 ? 0d : numbers.Min());
                case "MAX":
                    error = Numbers(args, numbers);
                    return error ?? (numbers.Count == 0 ? 0d : numbers.Max());
                case "PRODUCT":
                    error = Numbers(args, numbers);
                    return error ?? numbers.Aggregate(1d, (x, y) => x * y);
                case "COUNT":
                    // A TRUE or FALSE typed directly as an argument is not counted here, while
                    // Excel's COUNT counts logical values typed into the argument list.
                    return (double)Flatten(args).Count(p => p.Key is double || (p.Value && p.Key != null && !(ToNumber(p.Key) is ErrorValue) && !(p.Key is bool)));
                case "COUNTA":
                    return (double)Flatten(args).Count(p => p.Key != null);
                case "COUNTBLANK":
                    {
                        double count = 0;
                        foreach (var arg in args)
                        {
                            var range = arg() as RangeValue;
                            if (range != null)
                            {
                                var values = range.Grid(range.Area.RowCount, range.Area.ColumnCount);
                                count += values.Count(v => v == null || (v is string && ((string)v).Length == 0));
                            }
                        }
                        return count;
                    }
                case "SUBTOTAL":
                    {
                        if (args.Count < 2)
                        {
                            return ErrorValue.Value;
                        }
                        var kind = ToNumber(Scalar(args[0]()));
                        if (kind is ErrorValue)
                        {
                            return kind;
                        }
                        int code = (int)(double)kind % 100;
                        var rest = args.Skip(1).ToList();
                        // Only codes 1 to 6 and 9 (or those plus multiples of 100) are mapped
                        // here, so 7, 8, 10 and 11 give #VALUE!. Excel also supports STDEV,
                        // STDEVP, VAR and VARP under those codes. The 101-111 codes act the same
                        // as 1-11 here, where Excel skips hidden rows for them. Nested SUBTOTAL
                        // results inside the ranges are still counted here, which Excel leaves
                        // out.
                        string[] names = { null, "AVERAGE", "COUNT", "COUNTA", "MAX", "MIN", "PRODUCT", null, null, "SUM" };
                        if (code < 1 || code >= names.Length || names[code] == null)
                        {
                            return ErrorValue.Value;
                        }
                        return Call(names[code], rest);
                    }
                case "IF":
                    {
                        if (args.Count < 2)
                        {
                            return ErrorValue.Value;
                        }
                        var condition = ToBool(Scalar(args[0]()));
                        if (condition is ErrorValue)
                        {
                            return condition;
                        }
                        if ((bool)condition)
                        {
                            return Scalar(args[1]()) ?? 0d;
                        }
                        return args.Count > 2 ? Scalar(args[2]()) ?? 0d : false;
                    }
                case "IFERROR":
                    {
                        if (args.Count < 2)
                        {
                            return ErrorValue.Value;
                        }
                        var value = Scalar(args[0]());
                        return value is ErrorValue ? Scalar(args[1]()) ?? 0d : value ?? 0d;
                    }
                case "ISERROR":
                    return Scalar(args[0]()) is ErrorValue;
                case "ISNA":
                    return Scalar(args[0]()) == ErrorValue.NotAvailable;
                case "ISBLANK":
                    return Scalar(args[0]()) == null;
                case "ISNUMBER":
                    return Scalar(args[0]()) is double;
                case "ISTEXT":
                    return Scalar(args[0]()) is string;
                case "NA":
                    return ErrorValue.NotAvailable;
                case "AND":
                case "OR":
                    {
                        bool and = name == "AND";
                        // With no logical value found (only empty cells or text from ranges), this
                        // returns TRUE for AND and FALSE for OR, where Excel returns #VALUE!.
                        bool result = and;
                        foreach (var pair in Flatten(args))
                        {
                            if (pair.Key == null || (!pair.Value && pair.Key is string))
                            {
                                continue;
                            }
                            var b = ToBool(pair.Key);
                            if (b is ErrorValue)
                            {
                                return b;
                            }
                            result = and ? result && (bool)b : result || (bool)b;
                        }
                        return result;
                    }
                case "NOT":
                    {
                        var b = ToBool(Scalar(args[0]()));
                        return b is ErrorValue ? b : !(bool)b;
                    }
                case "TRUE":
                    return true;
                case "FALSE":
                    return false;
                case "ABS":
                    return Math1(args, Math.Abs);
                case "INT":
                    return Math1(args, Math.Floor);
                case "SQRT":
                    // A negative argument gives NaN from Math.Sqrt here, while Excel returns
                    // #NUM!.
                    return Math1(args, Math.Sqrt);
                case "ROUND":
                case "ROUNDUP":
                case "ROUNDDOWN":
                    {
                        var x = ToNumber(Scalar(args[0]()));
                        var digits = args.Count > 1 ? ToNumber(Scalar(args[1]())) : 0d;
                        if (x is ErrorValue)
                        {
                            return x;
                        }
                        if (digits is ErrorValue)
                        {
                            return digits;
                        }
                        double factor = Math.Pow(10, (int)(double)digits);
                        double v = (double)x * factor;
                        // Guard against binary noise such as 2.675 * 100 = 267.49999...
                        v = Math.Round(v, 9);
                        if (name == "ROUND")
                        {
                            v = Math.Round(v, MidpointRounding.AwayFromZero);
                        }
                        else if (name == "ROUNDUP")
                        {
                            v = v >= 0 ? Math.Ceiling(v) : Math.Floor(v);
                        }
                        else
                        {
                            v = Math.Truncate(v);
                        }
                        return v / factor;
                    }
                case "MOD":
                    {
                        var a = ToNumber(Scalar(args[0]()));
                        var b = ToNumber(Scalar(args[1]()));
                        if (a is ErrorValue)
                        {
                            return a;
                        }
                        if (b is ErrorValue)
                        {
                            return b;
                        }
                        double y = (double)b;
                        if (y == 0)
                        {
                            return ErrorValue.DivisionByZero;
                        }
                        double x = (double)a;
                        return x - y * Math.Floor(x / y);
                    }
                case "SUMPRODUCT":
                    {
                        var ranges = args.Select(a => a()).ToList();
                        int rows = -1, columns = -1;
                        var grids = new List<object[]>();
                        foreach (var value in ranges)
                        {
                            var range = value as RangeValue;
                            if (range == null)
                            {
                                grids.Add(new[] { value });
                                if (rows < 0)
                                {
                                    rows = 1;
                                    columns = 1;
                                }
                                continue;
                            }
                            if (rows < 0)
                            {
                                rows = range.Area.RowCount;
                                columns = range.Area.ColumnCount;
                            }
                            else if (rows != range.Area.RowCount || columns != range.Area.ColumnCount)
                            {
                                return ErrorValue.Value;
                            }
                            grids.Add(range.Grid(rows, columns));
                        }
                        double total = 0;
                        for (int i = 0; i < rows * columns; i++)
                        {
                            double product = 1;
                            foreach (var grid in grids)
                            {
                                var v = grid.Length == 1 ? grid[0] : grid[i];
                                if (v is ErrorValue)
                                {
                                    return v;
                                }
                                product *= v is double ? (double)v : 0d;
                            }
                            total += product;
                        }
                        return total;
                    }
                case "SUMIF":
                case "COUNTIF":
                case "AVERAGEIF":
                    {
                        if (args.Count < 2)
                        {
                            return ErrorValue.Value;
                        }
                        var range = args[0]() as RangeValue;
                        if (range == null)
                        {
                            return ErrorValue.Value;
                        }
                        var criteria = Scalar(args[1]());
                        var sumRange = args.Count > 2 ? args[2]() as RangeValue : range;
                        if (sumRange == null)
                        {
                            return ErrorValue.Value;
                        }
                        var area = ClipToUsed(range);
                        var test = Criteria(criteria);
                        double sum = 0, count = 0;
                        for (int r = area.Top; r <= area.Bottom; r++)
                        {
                            for (int c = area.Left; c <= area.Right; c++)
                            {
                                if (!test(range.Sheet.GetValue(r, c)))
                                {
                                    continue;
                                }
                                count++;
                                if (name != "COUNTIF")
                                {
                                    var v = sumRange.Sheet.GetValue(sumRange.Area.Top + (r - range.Area.Top), sumRange.Area.Left + (c - range.Area.Left));
                                    if (v is double)
                                    {
                                        sum += (double)v;
                                    }
                                }
                            }
                        }
                        if (name == "COUNTIF")
                        {
                            return count;
                        }
                        if (name == "AVERAGEIF")
                        {
                            return count == 0 ? (object)ErrorValue.DivisionByZero : sum / count;
                        }
                        return sum;
                    }
                case "SUMIFS":
                case "COUNTIFS":
                    {
                        int first = name == "SUMIFS" ? 1 : 0;
                        var sumRange = name == "SUMIFS" ? args[0]() as RangeValue : null;
                        var pairs = new List<Tuple<RangeValue, Func<object, bool>>>();
                        for (int i = first; i + 1 < args.Count; i += 2)
                        {
                            var range = args[i]() as RangeValue;
                            if (range == null)
                            {
                                return ErrorValue.Value;
                            }
                            pairs.Add(Tuple.Create(range, Criteria(Scalar(args[i + 1]()))));
                        }
                        if (pairs.Count == 0)
                        {
                            return ErrorValue.Value;
                        }
                        var area = ClipToUsed(pairs[0].Item1);
                        double sum = 0, count = 0;
                        for (int r = area.Top; r <= area.Bottom; r++)
                        {
                            for (int c = area.Left; c <= area.Right; c++)
                            {
                                int dr = r - pairs[0].Item1.Area.Top, dc = c - pairs[0].Item1.Area.Left;
                                bool all = pairs.All(p => p.Item2(p.Item1.Sheet.GetValue(p.Item1.Area.Top + dr, p.Item1.Area.Left + dc)));
                                if (!all)
                                {
                                    continue;
                                }
                                count++;
                                if (sumRange != null)
                                {
                                    var v = sumRange.Sheet.GetValue(sumRange.Area.Top + dr, sumRange.Area.Left + dc);
                                    if (v is double)
                                    {
                                        sum += (double)v;
                                    }
                                }
                            }
                        }
                        return sumRange != null ? sum : count;
                    }
                case "CONCATENATE":
                case "CONCAT":
                    {
                        var sb = new StringBuilder();
                        foreach (var pair in Flatten(args))
                        {
                            if (pair.Key is ErrorValue)
                            {
                                return pair.Key;
                            }
                            sb.Append(ToText(pair.Key));
                        }
                        return sb.ToString();
                    }
                case "LEN":
                    return Text1(args, s => (double)s.Length);
                case "UPPER":
                    return Text1(args, s => s.ToUpperInvariant());
                case "LOWER":
                    return Text1(args, s => s.ToLowerInvariant());
                case "TRIM":
                    // String.Trim removes every Unicode white-space character here, tabs and line
                    // breaks included. Excel's TRIM removes only the ordinary space character, and
                    // the regex still collapses only runs of ordinary spaces.
                    return Text1(args, s => Regex.Replace(s.Trim(), " {2,}", " "));
                case "LEFT":
                case "RIGHT":
                    {
                        var v = Scalar(args[0]());
                        if (v is ErrorValue)
                        {
                            return v;
                        }
                        string s = ToText(v);
                        var n = args.Count > 1 ? ToNumber(Scalar(args[1]())) : 1d;
                        if (n is ErrorValue)
                        {
                            return n;
                        }
                        // A negative count is clamped to 0 here and gives an empty string, where
                        // Excel returns #VALUE!.
                        int k = Math.Min(s.Length, Math.Max(0, (int)(double)n));
                        return name == "LEFT" ? s.Substring(0, k) : s.Substring(s.Length - k);
                    }
                case "MID":
                    {
                        var v = Scalar(args[0]());
                        if (v is ErrorValue)
                        {
                            return v;
                        }
                        string s = ToText(v);
                        var start = ToNumber(Scalar(args[1]()));
                        var length = ToNumber(Scalar(args[2]()));
                        if (start is ErrorValue)
                        {
                            return start;
                        }
                        if (length is ErrorValue)
                        {
                            return length;
                        }
                        int from = (int)(double)start - 1;
                        if (from < 0)
                        {
                            return ErrorValue.Value;
                        }
                        if (from >= s.Length)
                        {
                            return string.Empty;
                        }
                        // A negative length is clamped to 0 here and gives an empty string, where
                        // Excel returns #VALUE!.
                        return s.Substring(from, Math.Min(s.Length - from, Math.Max(0, (int)(double)length)));
                    }
                case "VALUE":
                    return ToNumber(Scalar(args[0]()));
                case "TEXT":
                    {
                        var v = Scalar(args[0]());
                        if (v is ErrorValue)
                        {
                            return v;
                        }
                        string format = ToText(Scalar(args[1]()));
                        return NumberFormats.Format(v, format, m_workbook.Culture);
                    }
                case "TODAY":
                    return DateTime.Today.ToOADate();
                case "NOW":
                    return DateTime.Now.ToOADate();
                case "DATE":
                    {
                        var y = ToNumber(Scalar(args[0]()));
                        var m = ToNumber(Scalar(args[1]()));
                        var d = ToNumber(Scalar(args[2]()));
                        if (y is ErrorValue || m is ErrorValue || d is ErrorValue)
                        {
                            return ErrorValue.Value;
                        }
                        // The year is used as given, so DATE(99,1,1) lands in year 99 here, where
                        // Excel adds 1900 to years from 0 to 1899 and gives 1999. Years outside
                        // what DateTime accepts throw instead of giving #NUM!.
                        var date = new DateTime((int)(double)y, 1, 1).AddMonths((int)(double)m - 1).AddDays((int)(double)d - 1);
                        return date.ToOADate();
                    }
                case "YEAR":
                case "MONTH":
                case "DAY":
                    {
                        var v = ToNumber(Scalar(args[0]()));
                        if (v is ErrorValue)
                        {
                            return v;
                        }
                        var date = DateTime.FromOADate((double)v);
                        return name == "YEAR" ? date.Year : name == "MONTH" ? (double)date.Month : date.Day;
                    }
                case "VLOOKUP":
                    {
                        var key = Scalar(args[0]());
                        var table = args[1]() as RangeValue;
                        var index = ToNumber(Scalar(args[2]()));
                        // An exact match here compares whole values only, while Excel's exact
                        // VLOOKUP also honours the * and ? wildcards in a text key. Approximate
                        // mode scans every row rather than relying on sorted data as Excel does.
                        bool approximate = args.Count < 4 || !(ToBool(Scalar(args[3]())) is bool) || (bool)ToBool(Scalar(args[3]()));
                        if (table == null || index is ErrorValue)
                        {
                            return ErrorValue.Value;
                        }
                        int col = (int)(double)index - 1;
                        var area = ClipToUsed(table);
                        int found = -1;
                        for (int r = area.Top; r <= area.Bottom; r++)
                        {
                            var v = table.Sheet.GetValue(r, table.Area.Left);
                            if (v != null && CompareValues(v, key) == 0)
                            {
                                found = r;
                                break;
                            }
                            if (approximate && v != null && Rank(v) == Rank(key) && CompareValues(v, key) < 0)
                            {
                                found = r;
                            }
                        }
                        if (found < 0)
                        {
                            return ErrorValue.NotAvailable;
                        }
                        // A column index wider than the table reads a cell beyond the table's
                        // right edge here, where Excel returns #REF!. An index below 1 reads to
                        // the left of the table, where Excel gives #VALUE!.
                        return table.Sheet.GetValue(found, table.Area.Left + col) ?? 0d;
                    }
            }
            return ErrorValue.Name;
        }

        private static Area ClipToUsed(RangeValue range)
        {
            var area = range.Area;
            if (area.IsWholeColumns || area.IsWholeRows)
            {
                var used = range.Sheet.UsedArea(false);
                if (used == null)
                {
                    return new Area(0, 0, 0, 0);
                }
                area = area.Intersect(used.Value);
                if (area.Bottom < area.Top || area.Right < area.Left)
                {
                    return new Area(0, 0, 0, 0);
                }
            }
            return area;
        }

        private object Math1(List<Func<object>> args, Func<double, double> f)
        {
            var v = ToNumber(Scalar(args[0]()));
            return v is ErrorValue ? v : f((double)v);
        }

        private object Text1(List<Func<object>> args, Func<string, object> f)
        {
            var v = Scalar(args[0]());
            return v is ErrorValue ? v : f(ToText(v));
        }

        /// <summary>The test of a SUMIF/COUNTIF criteria: "&gt;0", "&lt;&gt;x", "=", "ab*", 5...</summary>
        private static Func<object, bool> Criteria(object criteria)
        {
            if (criteria is double || criteria is bool)
            {
                return v => v != null && CompareValues(v, criteria) == 0 && Rank(v) == Rank(criteria) || v is string && criteria is double && ToNumber(v) is double && (double)ToNumber(v) == (double)criteria;
            }
            string text = criteria == null ? string.Empty : ToText(criteria);
            string op = "=";
            foreach (var candidate in new[] { "<=", ">=", "<>", "<", ">", "=" })
            {
                if (text.StartsWith(candidate, StringComparison.Ordinal))
                {
                    op = candidate;
                    text = text.Substring(candidate.Length);
                    break;
                }
            }
            double number;
            bool isNumber = double.TryParse(text, NumberStyles.Any, CultureInfo.InvariantCulture, out number);
            if (text.Length == 0)
            {
                if (op == "=")
                {
                    return v => v == null || (v is string && ((string)v).Length == 0);
                }
                if (op == "<>")
                {
                    return v => !(v == null || (v is string && ((string)v).Length == 0));
                }
            }
            if (isNumber)
            {
                return v =>
                {
                    object n = v is double ? v : (v is string ? ToNumber(v) : null);
                    if (!(n is double))
                    {
                        return op == "<>";
                    }
                    int c = ((double)n).CompareTo(number);
                    return Test(op, c);
                };
            }
            Regex pattern = null;
            if (op == "=" || op == "<>")
            {
                if (text.IndexOfAny(new[] { '*', '?' }) >= 0)
                {
                    pattern = new Regex("^" + Regex.Escape(text).Replace("\\*", ".*").Replace("\\?", ".").Replace("~.*", "\\*").Replace("~.", "\\?") + "$", RegexOptions.IgnoreCase | RegexOptions.Singleline);
                }
            }
            return v =>
            {
                if (pattern != null)
                {
                    bool match = v is string && pattern.IsMatch((string)v);
                    return op == "=" ? match : !match;
                }
                if (!(v is string) && (op == "=" || op != "<>"))
                {
                    if (op == "<>")
                    {
                        return true;
                    }
                    if (v is bool && (string.Equals(text, "TRUE", StringComparison.OrdinalIgnoreCase) || string.Equals(text, "FALSE", StringComparison.OrdinalIgnoreCase)))
                    {
                        return Test(op, ((bool)v).CompareTo(string.Equals(text, "TRUE", StringComparison.OrdinalIgnoreCase)));
                    }
                    return false;
                }
                if (!(v is string))
                {
                    return true;
                }
                int c = string.Compare((string)v, text, StringComparison.OrdinalIgnoreCase);
                return Test(op, c);
            };
        }

        private static bool Test(string op, int c)
        {
            switch (op)
            {
                case "=":
                    return c == 0;
                case "<>":
                    return c != 0;
                case "<":
                    return c < 0;
                case ">":
                    return c > 0;
                case "<=":
                    return c <= 0;
                default:
                    return c >= 0;
            }
        }
    }
}
