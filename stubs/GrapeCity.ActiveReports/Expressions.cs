// Part of the ActiveReports stand-in: a small evaluator for the RDL expressions a report carries in
// text boxes, hyperlinks and Visibility.Hidden. It knows constants, "=" formulas with string and
// number literals, Fields!X.Value, Parameters!X.Value/.Label, Globals!PageNumber/TotalPages/
// ExecutionTime/ReportName, the operators & + - * / and the aggregates Sum, Count, CountRows, First,
// Last, Min, Max, Avg. Anything else evaluates to nothing (an empty cell), never to made-up text.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Text;

namespace GrapeCity.ActiveReports.Document
{
    /// <summary>The rows a data set returned, with its field-to-column map.</summary>
    internal sealed class DataScope
    {
        private readonly Dictionary<string, string> fieldMap;

        internal DataScope(string name, IList<object> rows, Dictionary<string, string> fieldMap)
        {
            Name = name;
            Rows = rows;
            this.fieldMap = fieldMap;
        }

        internal string Name { get; private set; }

        internal IList<object> Rows { get; private set; }

        internal object GetField(object row, string field)
        {
            if (row == null)
            {
                return null;
            }
            string member;
            if (!fieldMap.TryGetValue(field, out member) || string.IsNullOrEmpty(member))
            {
                member = field;
            }
            return GetMember(row, member);
        }

        private static object GetMember(object row, string name)
        {
            object value = null;
            var dataRow = row as DataRow;
            var rowView = row as DataRowView;
            if (rowView != null)
            {
                dataRow = rowView.Row;
            }
            if (dataRow != null)
            {
                if (dataRow.Table.Columns.Contains(name))
                {
                    value = dataRow[name];
                }
            }
            else if (row is IDictionary)
            {
                var dict = (IDictionary)row;
                value = dict.Contains(name) ? dict[name] : null;
            }
            else
            {
                var props = TypeDescriptor.GetProperties(row);
                var prop = props.Find(name, false) ?? props.Find(name, true);
                if (prop != null)
                {
                    value = prop.GetValue(row);
                }
                else
                {
                    var field = row.GetType().GetField(name);
                    if (field != null)
                    {
                        value = field.GetValue(row);
                    }
                }
            }
            return value is DBNull ? null : value;
        }

        /// <summary>Turns what LocateDataSource handed back into a list of rows.</summary>
        internal static IList<object> ToRows(object data)
        {
            if (data == null)
            {
                return new List<object>();
            }
            var ds = data as DataSet;
            if (ds != null)
            {
                return ds.Tables.Count > 0 ? ToRows(ds.Tables[0]) : new List<object>();
            }
            var dt = data as DataTable;
            if (dt != null)
            {
                return dt.Rows.Cast<object>().ToList();
            }
            var source = data as IListSource;
            if (source != null)
            {
                return source.GetList().Cast<object>().ToList();
            }
            if (!(data is string) && data is IEnumerable)
            {
                return ((IEnumerable)data).Cast<object>().ToList();
            }
            return new List<object> { data };
        }
    }

    /// <summary>Where an expression is evaluated: its data scope, rows and current row.</summary>
    internal sealed class EvalContext
    {
        internal DataScope Scope;
        internal IList<object> Rows;
        internal object Row;
        internal IDictionary<string, object> Parameters;
        internal DateTime ExecutionTime;
        internal string ReportName;

        internal EvalContext With(IList<object> rows, object row)
        {
            var c = (EvalContext)MemberwiseClone();
            c.Rows = rows;
            c.Row = row;
            return c;
        }

        internal object CurrentRow
        {
            get { return Row ?? (Rows != null && Rows.Count > 0 ? Rows[0] : null); }
        }
    }

    internal abstract class ExprNode
    {
        internal abstract object Eval(EvalContext ctx);
    }

    internal static class ExpressionEvaluator
    {
        private static readonly Dictionary<string, ExprNode> Cache = new Dictionary<string, ExprNode>();

        /// <summary>Evaluates a constant or an "=" formula.</summary>
        internal static object Evaluate(string expression, EvalContext ctx)
        {
            if (expression == null)
            {
                return null;
            }
            string trimmed = expression.TrimStart();
            if (!trimmed.StartsWith("="))
            {
                return expression;
            }
            ExprNode node;
            lock (Cache)
            {
                if (!Cache.TryGetValue(trimmed, out node))
                {
                    node = new Parser(trimmed.Substring(1)).ParseAll();
                    Cache[trimmed] = node;
                }
            }
            return node == null ? null : node.Eval(ctx);
        }

        internal static string ToText(object value, string format)
        {
            if (value == null)
            {
                return string.Empty;
            }
            var formattable = value as IFormattable;
            if (!string.IsNullOrEmpty(format) && formattable != null)
            {
                try
                {
                    return formattable.ToString(format, CultureInfo.CurrentCulture);
                }
                catch (FormatException)
                {
                }
            }
            return Convert.ToString(value, CultureInfo.CurrentCulture);
        }

        internal static bool IsTrue(object value)
        {
            if (value is bool)
            {
                return (bool)value;
            }
            var s = value as string;
            return s != null && s.Trim().Equals("true", StringComparison.OrdinalIgnoreCase);
        }

        internal static bool IsNumber(object v)
        {
            return v is byte || v is sbyte || v is short || v is ushort || v is int || v is uint
                || v is long || v is ulong || v is float || v is double || v is decimal;
        }

        internal static decimal? ToNumber(object v)
        {
            if (v == null)
            {
                return null;
            }
            if (IsNumber(v))
            {
                try
                {
                    return Convert.ToDecimal(v, CultureInfo.InvariantCulture);
                }
                catch (OverflowException)
                {
                    return null;
                }
            }
            decimal d;
            var s = v as string;
            if (s != null && decimal.TryParse(s, NumberStyles.Any, CultureInfo.CurrentCulture, out d))
            {
                return d;
            }
            return null;
        }

        #region parser

        private enum Tok { End, Str, Num, Ident, Op }

        private sealed class Parser
        {
            private readonly string text;
            private int pos;
            private Tok tok;
            private string val;
            private bool failed;

            internal Parser(string text)
            {
                this.text = text;
                Next();
            }

            internal ExprNode ParseAll()
            {
                var node = ParseConcat();
                return failed || tok != Tok.End ? null : node;
            }

            private void Next()
            {
                while (pos < text.Length && char.IsWhiteSpace(text[pos]))
                {
                    pos++;
                }
                if (pos >= text.Length)
                {
                    tok = Tok.End;
                    val = null;
                    return;
                }
                char c = text[pos];
                if (c == '"')
                {
                    var sb = new StringBuilder();
                    pos++;
                    while (true)
                    {
                        if (pos >= text.Length)
                        {
                            failed = true;
                            break;
                        }
                        if (text[pos] == '"')
                        {
                            if (pos + 1 < text.Length && text[pos + 1] == '"')
                            {
                                sb.Append('"');
                                pos += 2;
                                continue;
                            }
                            pos++;
                            break;
                        }
                        sb.Append(text[pos++]);
                    }
                    tok = Tok.Str;
                    val = sb.ToString();
                }
                else if (char.IsDigit(c) || (c == '.' && pos + 1 < text.Length && char.IsDigit(text[pos + 1])))
                {
                    int start = pos;
                    while (pos < text.Length && (char.IsDigit(text[pos]) || text[pos] == '.'))
                    {
                        pos++;
                    }
                    tok = Tok.Num;
                    val = text.Substring(start, pos - start);
                }
                else if (char.IsLetter(c) || c == '_')
                {
                    int start = pos;
                    while (pos < text.Length && (char.IsLetterOrDigit(text[pos]) || text[pos] == '_' || text[pos] == '!' || text[pos] == '.'))
                    {
                        pos++;
                    }
                    tok = Tok.Ident;
                    val = text.Substring(start, pos - start);
                }
                else
                {
                    pos++;
                    tok = Tok.Op;
                    val = c.ToString();
                }
            }

            private bool IsOp(string op)
            {
                return tok == Tok.Op && val == op;
            }

            private ExprNode ParseConcat()
            {
                var left = ParseAdditive();
                while (IsOp("&"))
                {
                    Next();
                    left = new Binary('&', left, ParseAdditive());
                }
                return left;
            }

            private ExprNode ParseAdditive()
            {
                var left = ParseTerm();
                while (IsOp("+") || IsOp("-"))
                {
                    char op = val[0];
                    Next();
                    left = new Binary(op, left, ParseTerm());
                }
                return left;
            }

            private ExprNode ParseTerm()
            {
                var left = ParseUnary();
                while (IsOp("*") || IsOp("/"))
                {
                    char op = val[0];
                    Next();
                    left = new Binary(op, left, ParseUnary());
                }
                return left;
            }

            private ExprNode ParseUnary()
            {
                if (IsOp("-"))
                {
                    Next();
                    return new Binary('-', new Constant(0m), ParseUnary());
                }
                return ParsePrimary();
            }

            private ExprNode ParsePrimary()
            {
                switch (tok)
                {
                    case Tok.Str:
                        {
                            var node = new Constant(val);
                            Next();
                            return node;
                        }
                    case Tok.Num:
                        {
                            decimal d;
                            if (!decimal.TryParse(val, NumberStyles.Number, CultureInfo.InvariantCulture, out d))
                            {
                                failed = true;
                            }
                            Next();
                            return new Constant(d);
                        }
                    case Tok.Ident:
                        {
                            string name = val;
                            Next();
                            if (IsOp("("))
                            {
                                Next();
                                var args = new List<ExprNode>();
                                if (!IsOp(")"))
                                {
                                    args.Add(ParseConcat());
                                    while (IsOp(","))
                                    {
                                        Next();
                                        args.Add(ParseConcat());
                                    }
                                }
                                Expect(")");
                                return new Call(name, args);
                            }
                            return new Reference(name);
                        }
                    default:
                        if (IsOp("("))
                        {
                            Next();
                            var inner = ParseConcat();
                            Expect(")");
                            return inner;
                        }
                        failed = true;
                        Next();
                        return new Constant(null);
                }
            }

            private void Expect(string op)
            {
                if (IsOp(op))
                {
                    Next();
                }
                else
                {
                    failed = true;
                }
            }
        }

        #endregion

        #region nodes

        private sealed class Constant : ExprNode
        {
            private readonly object value;

            internal Constant(object value)
            {
                this.value = value;
            }

            internal override object Eval(EvalContext ctx)
            {
                return value;
            }
        }

        private sealed class Reference : ExprNode
        {
            private readonly string collection;
            private readonly string member;
            private readonly string property;

            internal Reference(string path)
            {
                int bang = path.IndexOf('!');
                if (bang < 0)
                {
                    collection = path;
                    return;
                }
                collection = path.Substring(0, bang);
                string rest = path.Substring(bang + 1);
                int dot = rest.IndexOf('.');
                member = dot < 0 ? rest : rest.Substring(0, dot);
                property = dot < 0 ? null : rest.Substring(dot + 1);
            }

            internal override object Eval(EvalContext ctx)
            {
                switch (collection.ToLowerInvariant())
                {
                    case "fields":
                        return ctx.Scope == null ? null : ctx.Scope.GetField(ctx.CurrentRow, member);
                    case "parameters":
                        {
                            object v;
                            return ctx.Parameters != null && ctx.Parameters.TryGetValue(member, out v) ? v : null;
                        }
                    case "globals":
                        switch ((member ?? string.Empty).ToLowerInvariant())
                        {
                            case "pagenumber":
                            case "totalpages":
                                return 1;
                            case "executiontime":
                                return ctx.ExecutionTime;
                            case "reportname":
                                return ctx.ReportName;
                            default:
                                return null;
                        }
                    case "true":
                        return true;
                    case "false":
                        return false;
                    default:
                        return null;
                }
            }
        }

        private sealed class Binary : ExprNode
        {
            private readonly char op;
            private readonly ExprNode left;
            private readonly ExprNode right;

            internal Binary(char op, ExprNode left, ExprNode right)
            {
                this.op = op;
                this.left = left;
                this.right = right;
            }

            internal override object Eval(EvalContext ctx)
            {
                object a = left.Eval(ctx);
                object b = right.Eval(ctx);
                if (op == '&' || (op == '+' && !(IsNumber(a) && IsNumber(b))))
                {
                    return ToText(a, null) + ToText(b, null);
                }
                decimal? x = ToNumber(a);
                decimal? y = ToNumber(b);
                if (x == null || y == null)
                {
                    return null;
                }
                switch (op)
                {
                    case '+': return x.Value + y.Value;
                    case '-': return x.Value - y.Value;
                    case '*': return x.Value * y.Value;
                    default: return y.Value == 0 ? (object)null : x.Value / y.Value;
                }
            }
        }

        private sealed class Call : ExprNode
        {
            private readonly string name;
            private readonly List<ExprNode> args;

            internal Call(string name, List<ExprNode> args)
            {
                this.name = name.ToLowerInvariant();
                this.args = args;
            }

            internal override object Eval(EvalContext ctx)
            {
                var rows = ctx.Rows ?? new List<object>();
                if (name == "countrows")
                {
                    return rows.Count;
                }
                if (args.Count == 0)
                {
                    return null;
                }
                Func<IEnumerable<object>> values = () => rows.Select(r => args[0].Eval(ctx.With(rows, r))).Where(v => v != null);
                switch (name)
                {
                    case "sum":
                        return values().Select(ToNumber).Where(v => v != null).Sum(v => v.Value);
                    case "avg":
                        {
                            var nums = values().Select(ToNumber).Where(v => v != null).Select(v => v.Value).ToList();
                            return nums.Count == 0 ? (object)null : nums.Average();
                        }
                    case "count":
                        return values().Count();
                    case "first":
                        return rows.Count == 0 ? null : args[0].Eval(ctx.With(rows, rows[0]));
                    case "last":
                        return rows.Count == 0 ? null : args[0].Eval(ctx.With(rows, rows[rows.Count - 1]));
                    case "min":
                        return values().OrderBy(v => v, Comparer<object>.Default).FirstOrDefault();
                    case "max":
                        return values().OrderByDescending(v => v, Comparer<object>.Default).FirstOrDefault();
                    default:
                        return null;
                }
            }
        }

        #endregion
    }
}
