// Shared in-memory workbook model behind the stand-ins for the DevExpress.Spreadsheet (13.2) and
// SpreadsheetGear workbook APIs: formulas kept as text. A tokenizer finds the A1 references in
// a formula so that copying a formula moves its relative references, inserting or deleting rows
// and columns moves the references behind them, and renaming a sheet renames its references.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace SpreadsheetModel
{
    /// <summary>
    /// Tokenize cuts the formula into tokens whose Start and Length point back into the text it was
    /// given. Rewrite, and through it Move and RenameSheet, reuses token lists cached per thread.
    /// It hands each reference to its callback as a copy and splices the returned text into the
    /// formula. The text forms of ShiftRows and ShiftColumns tokenize the formula afresh, change
    /// those tokens in place, and call Build only when a reference changed.
    /// </summary>
    internal enum TokenKind
    {
        Space,
        Number,
        Text,
        Bool,
        Error,
        Reference,
        Name,
        Function,
        Operator,
        OpenParen,
        CloseParen,
        Separator,
        OpenBrace,
        CloseBrace,
        Other
    }

    internal enum ReferenceKind
    {
        Cell,
        Area,
        Columns,
        Rows
    }

    internal sealed class Token
    {
        public TokenKind Kind;
        /// <summary>The token's value: the text of a string literal without its quotes, else as written.</summary>
        public string Text;
        /// <summary>The token exactly as written in the formula.</summary>
        public string Raw;
        /// <summary>True once a reference's fields were changed, so it is written again from them.</summary>
        public bool Modified;
        public int Start;
        public int Length;

        // References
        public string Sheet;
        public ReferenceKind RefKind;
        public int Row1;
        public int Col1;
        public int Row2;
        public int Col2;
        public bool AbsRow1;
        public bool AbsCol1;
        public bool AbsRow2;
        public bool AbsCol2;

        public Token Copy()
        {
            return (Token)MemberwiseClone();
        }

        public Area Area
        {
            get
            {
                switch (RefKind)
                {
                    case ReferenceKind.Columns:
                        return new Area(0, Col1, CellRef.MaxRows - 1, Col2);
                    case ReferenceKind.Rows:
                        return new Area(Row1, 0, Row2, CellRef.MaxColumns - 1);
                    case ReferenceKind.Cell:
                        return new Area(Row1, Col1, Row1, Col1);
                    default:
                        return new Area(Row1, Col1, Row2, Col2);
                }
            }
        }

        /// <summary>The reference written back, with its sheet prefix as it was.</summary>
        public string Write()
        {
            var sb = new StringBuilder();
            if (Sheet != null)
            {
                sb.Append(CellRef.QuoteSheetName(Sheet)).Append('!');
            }
            switch (RefKind)
            {
                case ReferenceKind.Cell:
                    sb.Append(CellRef.CellToA1(Row1, Col1, AbsRow1, AbsCol1));
                    break;
                case ReferenceKind.Area:
                    sb.Append(CellRef.CellToA1(Row1, Col1, AbsRow1, AbsCol1)).Append(':').Append(CellRef.CellToA1(Row2, Col2, AbsRow2, AbsCol2));
                    break;
                case ReferenceKind.Columns:
                    sb.Append(AbsCol1 ? "$" : string.Empty).Append(CellRef.ColumnName(Col1)).Append(':').Append(AbsCol2 ? "$" : string.Empty).Append(CellRef.ColumnName(Col2));
                    break;
                case ReferenceKind.Rows:
                    sb.Append(AbsRow1 ? "$" : string.Empty).Append((Row1 + 1).ToString(CultureInfo.InvariantCulture)).Append(':').Append(AbsRow2 ? "$" : string.Empty).Append((Row2 + 1).ToString(CultureInfo.InvariantCulture));
                    break;
            }
            return sb.ToString();
        }
    }

    internal static class FormulaText
    {
        /// <summary>Formula text with one leading '='; null for an empty text.</summary>
        public static string Normalize(string formula)
        {
            if (formula == null)
            {
                return null;
            }
            string f = formula.Trim();
            if (f.Length == 0 || f == "=")
            {
                return null;
            }
            return f[0] == '=' ? f : "=" + f;
        }

        public static List<Token> Tokenize(string formula)
        {
            var tokens = new List<Token>();
            string s = formula ?? string.Empty;
            int i = 0;
            if (s.StartsWith("=", StringComparison.Ordinal))
            {
                tokens.Add(new Token { Kind = TokenKind.Other, Text = "=", Raw = "=", Start = 0, Length = 1 });
                i = 1;
            }
            while (i < s.Length)
            {
                char c = s[i];
                int start = i;
                if (char.IsWhiteSpace(c))
                {
                    while (i < s.Length && char.IsWhiteSpace(s[i]))
                    {
                        i++;
                    }
                    tokens.Add(Make(TokenKind.Space, s, start, i));
                    continue;
                }
                if (c == '"')
                {
                    i++;
                    while (i < s.Length)
                    {
                        if (s[i] == '"')
                        {
                            if (i + 1 < s.Length && s[i + 1] == '"')
                            {
                                i += 2;
                                continue;
                            }
                            i++;
                            break;
                        }
                        i++;
                    }
                    var t = Make(TokenKind.Text, s, start, i);
                    t.Text = s.Substring(start + 1, Math.Max(0, i - start - 2)).Replace("\"\"", "\"");
                    tokens.Add(t);
                    continue;
                }
                if (c == '#')
                {
                    foreach (var err in new[] { "#NULL!", "#DIV/0!", "#VALUE!", "#REF!", "#NAME?", "#NUM!", "#N/A" })
                    {
                        if (string.Compare(s, i, err, 0, err.Length, StringComparison.OrdinalIgnoreCase) == 0)
                        {
                            i += err.Length;
                            break;
                        }
                    }
                    if (i == start)
                    {
                        i++;
                        tokens.Add(Make(TokenKind.Other, s, start, i));
                    }
                    else
                    {
                        tokens.Add(Make(TokenKind.Error, s, start, i));
                    }
                    continue;
                }
                if (c == '\'')
                {
                    // A quoted sheet name, then '!' and a reference.
                    int j = i + 1;
                    var name = new StringBuilder();
                    while (j < s.Length)
                    {
                        if (s[j] == '\'')
                        {
                            if (j + 1 < s.Length && s[j + 1] == '\'')
                            {
                                name.Append('\'');
                                j += 2;
                                continue;
                            }
                            break;
                        }
                        name.Append(s[j]);
                        j++;
                    }
                    if (j + 1 < s.Length && s[j] == '\'' && s[j + 1] == '!')
                    {
                        int end;
                        Token reference;
                        if (TryReadReference(s, j + 2, out reference, out end))
                        {
                            reference.Sheet = name.ToString();
                            reference.Start = start;
                            reference.Length = end - start;
                            reference.Text = reference.Raw = s.Substring(start, end - start);
                            tokens.Add(reference);
                            i = end;
                            continue;
                        }
                    }
                    i = Math.Min(s.Length, j + 1);
                    tokens.Add(Make(TokenKind.Other, s, start, i));
                    continue;
                }
                if (char.IsDigit(c) || c == '.' && i + 1 < s.Length && char.IsDigit(s[i + 1]))
                {
                    int end;
                    Token reference;
                    if (TryReadReference(s, i, out reference, out end))
                    {
                        reference.Start = start;
                        reference.Length = end - start;
                        reference.Text = reference.Raw = s.Substring(start, end - start);
                        tokens.Add(reference);
                        i = end;
                        continue;
                    }
                    while (i < s.Length && (char.IsDigit(s[i]) || s[i] == '.'))
                    {
                        i++;
                    }
                    if (i < s.Length && (s[i] == 'E' || s[i] == 'e'))
                    {
                        int k = i + 1;
                        if (k < s.Length && (s[k] == '+' || s[k] == '-'))
                        {
                            k++;
                        }
                        if (k < s.Length && char.IsDigit(s[k]))
                        {
                            i = k;
                            while (i < s.Length && char.IsDigit(s[i]))
                            {
                                i++;
                            }
                        }
                    }
                    tokens.Add(Make(TokenKind.Number, s, start, i));
                    continue;
                }
                if (char.IsLetter(c) || c == '_' || c == '$' || c == '\\')
                {
                    int end;
                    Token reference;
                    if (TryReadReference(s, i, out reference, out end))
                    {
                        reference.Start = start;
                        reference.Length = end - start;
                        reference.Text = reference.Raw = s.Substring(start, end - start);
                        tokens.Add(reference);
                        i = end;
                        continue;
                    }
                    while (i < s.Length && (char.IsLetterOrDigit(s[i]) || s[i] == '_' || s[i] == '.' || s[i] == '$' || s[i] == '\\'))
                    {
                        i++;
                    }
                    string word = s.Substring(start, i - start);
                    if (i < s.Length && s[i] == '!')
                    {
                        // An unquoted sheet name.
                        if (TryReadReference(s, i + 1, out reference, out end))
                        {
                            reference.Sheet = word;
                            reference.Start = start;
                            reference.Length = end - start;
                            reference.Text = reference.Raw = s.Substring(start, end - start);
                            tokens.Add(reference);
                            i = end;
                            continue;
                        }
                    }
                    int k2 = i;
                    while (k2 < s.Length && s[k2] == ' ')
                    {
                        k2++;
                    }
                    if (k2 < s.Length && s[k2] == '(')
                    {
                        tokens.Add(Make(TokenKind.Function, s, start, i));
                    }
                    else if (string.Equals(word, "TRUE", StringComparison.OrdinalIgnoreCase) || string.Equals(word, "FALSE", StringComparison.OrdinalIgnoreCase))
                    {
                        tokens.Add(Make(TokenKind.Bool, s, start, i));
                    }
                    else
                    {
                        tokens.Add(Make(TokenKind.Name, s, start, i));
                    }
                    continue;
                }
                switch (c)
                {
                    case '(':
                        i++;
                        tokens.Add(Make(TokenKind.OpenParen, s, start, i));
                        continue;
                    case ')':
                        i++;
                        tokens.Add(Make(TokenKind.CloseParen, s, start, i));
                        continue;
                    case ',':
                    case ';':
                        i++;
                        tokens.Add(Make(TokenKind.Separator, s, start, i));
                        continue;
                    case '{':
                        i++;
                        tokens.Add(Make(TokenKind.OpenBrace, s, start, i));
                        continue;
                    case '}':
                        i++;
                        tokens.Add(Make(TokenKind.CloseBrace, s, start, i));
                        continue;
                    case '<':
                    case '>':
                        i++;
                        if (i < s.Length && (s[i] == '=' || (c == '<' && s[i] == '>')))
                        {
                            i++;
                        }
                        tokens.Add(Make(TokenKind.Operator, s, start, i));
                        continue;
                    case '+':
                    case '-':
                    case '*':
                    case '/':
                    case '^':
                    case '&':
                    case '=':
                    case '%':
                    case ':':
                        i++;
                        tokens.Add(Make(TokenKind.Operator, s, start, i));
                        continue;
                }
                i++;
                tokens.Add(Make(TokenKind.Other, s, start, i));
            }
            return tokens;
        }

        private static Token Make(TokenKind kind, string s, int start, int end)
        {
            string text = s.Substring(start, end - start);
            return new Token { Kind = kind, Text = text, Raw = text, Start = start, Length = end - start };
        }

        private static bool IsWordChar(char c)
        {
            return char.IsLetterOrDigit(c) || c == '_' || c == '.' || c == '\\';
        }

        /// <summary>Reads A1, A1:B2, A:B or 1:2 at pos, when the word there is one of them and nothing else.</summary>
        private static bool TryReadReference(string s, int pos, out Token token, out int end)
        {
            token = null;
            end = pos;
            if (pos > 0 && (IsWordChar(s[pos - 1]) && s[pos - 1] != '!' || s[pos - 1] == '$'))
            {
                return false;
            }
            int p = pos;
            int r1, c1;
            bool ar1, ac1;
            if (CellRef.TryReadCell(s, ref p, out r1, out c1, out ar1, out ac1))
            {
                int q = p;
                if (q < s.Length && s[q] == ':')
                {
                    q++;
                    int r2, c2;
                    bool ar2, ac2;
                    if (CellRef.TryReadCell(s, ref q, out r2, out c2, out ar2, out ac2) && EndsWord(s, q))
                    {
                        token = new Token { Kind = TokenKind.Reference, RefKind = ReferenceKind.Area, Row1 = r1, Col1 = c1, AbsRow1 = ar1, AbsCol1 = ac1, Row2 = r2, Col2 = c2, AbsRow2 = ar2, AbsCol2 = ac2 };
                        end = q;
                        return true;
                    }
                }
                if (EndsWord(s, p))
                {
                    token = new Token { Kind = TokenKind.Reference, RefKind = ReferenceKind.Cell, Row1 = r1, Col1 = c1, AbsRow1 = ar1, AbsCol1 = ac1, Row2 = r1, Col2 = c1, AbsRow2 = ar1, AbsCol2 = ac1 };
                    end = p;
                    return true;
                }
                return false;
            }
            // Whole columns: $A:$C
            p = pos;
            bool a1, a2;
            int colStart = ReadColumn(s, ref p, out a1);
            if (colStart >= 0 && p < s.Length && s[p] == ':')
            {
                int q = p + 1;
                int colEnd = ReadColumn(s, ref q, out a2);
                if (colEnd >= 0 && EndsWord(s, q))
                {
                    token = new Token { Kind = TokenKind.Reference, RefKind = ReferenceKind.Columns, Col1 = colStart, Col2 = colEnd, AbsCol1 = a1, AbsCol2 = a2, Row1 = 0, Row2 = CellRef.MaxRows - 1 };
                    end = q;
                    return true;
                }
            }
            // Whole rows: $1:$3
            p = pos;
            int rowStart = ReadRow(s, ref p, out a1);
            if (rowStart >= 0 && p < s.Length && s[p] == ':')
            {
                int q = p + 1;
                int rowEnd = ReadRow(s, ref q, out a2);
                if (rowEnd >= 0 && EndsWord(s, q))
                {
                    token = new Token { Kind = TokenKind.Reference, RefKind = ReferenceKind.Rows, Row1 = rowStart, Row2 = rowEnd, AbsRow1 = a1, AbsRow2 = a2, Col1 = 0, Col2 = CellRef.MaxColumns - 1 };
                    end = q;
                    return true;
                }
            }
            return false;
        }

        private static bool EndsWord(string s, int p)
        {
            if (p >= s.Length)
            {
                return true;
            }
            char c = s[p];
            return !(IsWordChar(c) || c == '(' || c == '!' || c == '$');
        }

        private static int ReadColumn(string s, ref int p, out bool absolute)
        {
            absolute = false;
            int i = p;
            if (i < s.Length && s[i] == '$')
            {
                absolute = true;
                i++;
            }
            int start = i;
            while (i < s.Length && ((s[i] >= 'A' && s[i] <= 'Z') || (s[i] >= 'a' && s[i] <= 'z')))
            {
                i++;
            }
            if (i == start || i - start > 3)
            {
                return -1;
            }
            int column = CellRef.ColumnIndex(s.Substring(start, i - start));
            if (column >= 0)
            {
                p = i;
            }
            return column;
        }

        private static int ReadRow(string s, ref int p, out bool absolute)
        {
            absolute = false;
            int i = p;
            if (i < s.Length && s[i] == '$')
            {
                absolute = true;
                i++;
            }
            int start = i;
            while (i < s.Length && char.IsDigit(s[i]))
            {
                i++;
            }
            int row;
            if (i == start || !int.TryParse(s.Substring(start, i - start), NumberStyles.None, CultureInfo.InvariantCulture, out row) || row < 1 || row > CellRef.MaxRows)
            {
                return -1;
            }
            p = i;
            return row - 1;
        }

        [ThreadStatic]
        private static Dictionary<string, List<Token>> s_cache;

        /// <summary>The tokens of a formula, kept for formulas met again (callers must not change them).</summary>
        private static List<Token> CachedTokens(string formula)
        {
            if (s_cache == null)
            {
                s_cache = new Dictionary<string, List<Token>>();
            }
            List<Token> tokens;
            if (!s_cache.TryGetValue(formula, out tokens))
            {
                if (s_cache.Count > 20000)
                {
                    s_cache.Clear();
                }
                tokens = Tokenize(formula);
                s_cache[formula] = tokens;
            }
            return tokens;
        }

        /// <summary>Rewrites each reference through the callback (null keeps it as it was); the callback gets a copy it may change.</summary>
        public static string Rewrite(string formula, Func<Token, string> rewrite)
        {
            if (formula == null)
            {
                return null;
            }
            var tokens = CachedTokens(formula);
            if (!tokens.Exists(t => t.Kind == TokenKind.Reference))
            {
                return formula;
            }
            var sb = new StringBuilder();
            bool changed = false;
            foreach (var t in tokens)
            {
                if (t.Kind == TokenKind.Reference)
                {
                    string replacement = rewrite(t.Copy());
                    if (replacement != null)
                    {
                        sb.Append(replacement);
                        changed = true;
                        continue;
                    }
                }
                sb.Append(formula, t.Start, t.Length);
            }
            return changed ? sb.ToString() : formula;
        }

        /// <summary>The formula as copied by rows and columns: relative references move, absolute ones stay.</summary>
        public static string Move(string formula, int rows, int columns)
        {
            if (rows == 0 && columns == 0)
            {
                return formula;
            }
            return Rewrite(formula, t =>
            {
                int r1 = t.Row1, r2 = t.Row2, c1 = t.Col1, c2 = t.Col2;
                if (t.RefKind != ReferenceKind.Columns)
                {
                    if (!t.AbsRow1)
                    {
                        r1 += rows;
                    }
                    if (!t.AbsRow2)
                    {
                        r2 += rows;
                    }
                }
                if (t.RefKind != ReferenceKind.Rows)
                {
                    if (!t.AbsCol1)
                    {
                        c1 += columns;
                    }
                    if (!t.AbsCol2)
                    {
                        c2 += columns;
                    }
                }
                if (r1 < 0 || r2 < 0 || c1 < 0 || c2 < 0 || r1 >= CellRef.MaxRows || r2 >= CellRef.MaxRows || c1 >= CellRef.MaxColumns || c2 >= CellRef.MaxColumns)
                {
                    return (t.Sheet != null ? CellRef.QuoteSheetName(t.Sheet) + "!" : string.Empty) + "#REF!";
                }
                t.Row1 = r1;
                t.Row2 = r2;
                t.Col1 = c1;
                t.Col2 = c2;
                return t.Write();
            });
        }

        /// <summary>The formula text of tokens (references written again from their fields).</summary>
        public static string Build(List<Token> tokens)
        {
            var sb = new StringBuilder();
            foreach (var t in tokens)
            {
                sb.Append(t.Kind == TokenKind.Reference && t.Modified ? t.Write() : t.Raw);
            }
            return sb.ToString();
        }

        /// <summary>
        /// Moves, in place, the references of a formula's tokens after rows were inserted (count &gt; 0)
        /// or deleted (count &lt; 0) at 'at' on the sheet 'shifted', within columns left..right. 'home'
        /// is the sheet that holds the formula. A reference to deleted cells becomes #REF!.
        /// </summary>
        public static bool ShiftRows(List<Token> tokens, string home, string shifted, int at, int count, int left, int right)
        {
            bool changed = false;
            foreach (var t in tokens)
            {
                if (t.Kind != TokenKind.Reference || t.RefKind == ReferenceKind.Columns || t.Col1 < left || t.Col2 > right)
                {
                    continue;
                }
                if (t.Row2 < at)
                {
                    continue;
                }
                if (!string.Equals(t.Sheet ?? home, shifted, StringComparison.OrdinalIgnoreCase))
                {
                    continue;
                }
                var span = SheetData.ShiftSpan(t.Row1, t.Row2, at, count);
                if (span == null || span.Item2 >= CellRef.MaxRows)
                {
                    MakeRefError(t);
                    changed = true;
                    continue;
                }
                if (span.Item1 != t.Row1 || span.Item2 != t.Row2)
                {
                    t.Row1 = span.Item1;
                    t.Row2 = span.Item2;
                    t.Modified = true;
                    changed = true;
                }
            }
            return changed;
        }

        public static bool ShiftColumns(List<Token> tokens, string home, string shifted, int at, int count, int top, int bottom)
        {
            bool changed = false;
            foreach (var t in tokens)
            {
                if (t.Kind != TokenKind.Reference || t.RefKind == ReferenceKind.Rows || t.Row1 < top || t.Row2 > bottom || t.Col2 < at)
                {
                    continue;
                }
                if (!string.Equals(t.Sheet ?? home, shifted, StringComparison.OrdinalIgnoreCase))
                {
                    continue;
                }
                var span = SheetData.ShiftSpan(t.Col1, t.Col2, at, count);
                if (span == null || span.Item2 >= CellRef.MaxColumns)
                {
                    MakeRefError(t);
                    changed = true;
                    continue;
                }
                if (span.Item1 != t.Col1 || span.Item2 != t.Col2)
                {
                    t.Col1 = span.Item1;
                    t.Col2 = span.Item2;
                    t.Modified = true;
                    changed = true;
                }
            }
            return changed;
        }

        private static void MakeRefError(Token t)
        {
            t.Text = t.Raw = (t.Sheet != null ? CellRef.QuoteSheetName(t.Sheet) + "!" : string.Empty) + "#REF!";
            t.Kind = TokenKind.Error;
        }

        public static string ShiftRows(string formula, string home, string shifted, int at, int count, int left, int right)
        {
            if (formula == null)
            {
                return null;
            }
            var tokens = Tokenize(formula);
            return ShiftRows(tokens, home, shifted, at, count, left, right) ? Build(tokens) : formula;
        }

        public static string ShiftColumns(string formula, string home, string shifted, int at, int count, int top, int bottom)
        {
            if (formula == null)
            {
                return null;
            }
            var tokens = Tokenize(formula);
            return ShiftColumns(tokens, home, shifted, at, count, top, bottom) ? Build(tokens) : formula;
        }

        public static string RenameSheet(string formula, string oldName, string newName)
        {
            return Rewrite(formula, t =>
            {
                if (t.Sheet == null || !string.Equals(t.Sheet, oldName, StringComparison.OrdinalIgnoreCase))
                {
                    return null;
                }
                t.Sheet = newName;
                return t.Write();
            });
        }
    }
}
