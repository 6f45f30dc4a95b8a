// Part of the ActiveReports stand-in: a small evaluator for the RDL expressions this project's report
// definitions carry in text boxes, hyperlinks and Visibility.Hidden: constants, and "=" formulas made of
// string literals, Fields!X.Value, Parameters!X.Value, the operator & and First(expression, "DataSet")
// (the first row of another data set, as a hyperlink takes a date from the date data set). Anything
// else evaluates to nothing (an empty cell), never to made-up text.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Text;

namespace GrapeCity.ActiveReports.Document
{
    /// <summary>The rows a data set returned, with its field-to-member map.</summary>
    internal sealed class DataScope
    {
        private readonly Dictionary<string, string> fieldMap;

        internal DataScope(IList<object> rows, Dictionary<string, string> fieldMap)
        {
            Rows = rows;
            this.fieldMap = fieldMap;
        }

        internal IList<object> Rows { get; private set; }

        /// <summary>A field of a row: the row's property named by the field's DataField, or by the field itself.</summary>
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
            var props = TypeDescriptor.GetProperties(row);
            var prop = props.Find(member, false) ?? props.Find(member, true);
            return prop == null ? null : prop.GetValue(row);
        }

        /// <summary>Turns what LocateDataSource handed back (a list of objects, or one object) into rows.</summary>
        internal static IList<object> ToRows(object data)
        {
            if (data == null)
            {
                return new List<object>();
            }
            if (!(data is string) && data is IEnumerable)
            {
                return ((IEnumerable)data).Cast<object>().ToList();
            }
            return new List<object> { data };
        }
    }

    /// <summary>Where an expression is evaluated: its data scope, current row, the parameters and the report's data sets.</summary>
    internal sealed class EvalContext
    {
        internal DataScope Scope;
        internal object Row;
        internal IDictionary<string, object> Parameters;
        internal IDictionary<string, DataScope> DataSets;

        internal EvalContext With(DataScope scope, object row)
        {
            var c = (EvalContext)MemberwiseClone();
            c.Scope = scope;
            c.Row = row;
            return c;
        }

        internal object CurrentRow
        {
            get { return Row ?? (Scope != null && Scope.Rows.Count > 0 ? Scope.Rows[0] : null); }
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

        internal static string ToText(object value)
        {
            return value == null ? string.Empty : Convert.ToString(value, CultureInfo.CurrentCulture);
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

        #region parser

        private enum Tok { End, Str, Ident, Op }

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
                var left = ParsePrimary();
                while (IsOp("&"))
                {
                    Next();
                    left = new Concat(left, ParsePrimary());
                }
                return left;
            }

            /// <summary>
            /// Only string literals, Fields!/Parameters! references, the &amp; operator and the
            /// function First parse here. A number, parentheses for grouping, any other function or
            /// any other operator sets failed, so the whole expression evaluates to null.
            /// ActiveReports' evaluator, by contrast, accepts full VB-style expressions with
            /// numbers, arithmetic, comparisons and functions such as IIf.
            /// </summary>
            private ExprNode ParsePrimary()
            {
                if (tok == Tok.Str)
                {
                    var node = new Constant(val);
                    Next();
                    return node;
                }
                if (tok == Tok.Ident)
                {
                    string name = val;
                    Next();
                    if (!IsOp("("))
                    {
                        return new Reference(name);
                    }
                    Next();
                    var args = new List<ExprNode> { ParseConcat() };
                    while (IsOp(","))
                    {
                        Next();
                        args.Add(ParseConcat());
                    }
                    Expect(")");
                    if (!name.Equals("First", StringComparison.OrdinalIgnoreCase) || args.Count > 2)
                    {
                        failed = true;
                    }
                    return new First(args);
                }
                failed = true;
                Next();
                return new Constant(null);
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

        /// <summary>Fields!X.Value or Parameters!X.Value.</summary>
        private sealed class Reference : ExprNode
        {
            private readonly string collection;
            private readonly string member;

            internal Reference(string path)
            {
                int bang = path.IndexOf('!');
                collection = bang < 0 ? path : path.Substring(0, bang);
                string rest = bang < 0 ? string.Empty : path.Substring(bang + 1);
                int dot = rest.IndexOf('.');
                member = dot < 0 ? rest : rest.Substring(0, dot);
            }

            internal override object Eval(EvalContext ctx)
            {
                // Only the Fields and Parameters collections resolve here; Globals, ReportItems,
                // User and the rest give null, whereas ActiveReports fills them, as with
                // Globals!PageNumber. Text after the member name is dropped in the constructor, so
                // Parameters!X.Label yields the parameter's value, not its label as in
                // ActiveReports.
                switch (collection.ToLowerInvariant())
                {
                    case "fields":
                        return ctx.Scope == null ? null : ctx.Scope.GetField(ctx.CurrentRow, member);
                    case "parameters":
                        {
                            object v;
                            return ctx.Parameters != null && ctx.Parameters.TryGetValue(member, out v) ? v : null;
                        }
                    default:
                        return null;
                }
            }
        }

        private sealed class Concat : ExprNode
        {
            private readonly ExprNode left;
            private readonly ExprNode right;

            internal Concat(ExprNode left, ExprNode right)
            {
                this.left = left;
                this.right = right;
            }

            internal override object Eval(EvalContext ctx)
            {
                return ToText(left.Eval(ctx)) + ToText(right.Eval(ctx));
            }
        }

        /// <summary>First(expression) in the current data set, or First(expression, "DataSet") in the named one.</summary>
        private sealed class First : ExprNode
        {
            private readonly List<ExprNode> args;

            internal First(List<ExprNode> args)
            {
                this.args = args;
            }

            internal override object Eval(EvalContext ctx)
            {
                var scope = ctx.Scope;
                if (args.Count == 2)
                {
                    var name = args[1].Eval(ctx) as string;
                    if (name == null || ctx.DataSets == null || !ctx.DataSets.TryGetValue(name, out scope))
                    {
                        return null;
                    }
                }
                return scope == null || scope.Rows.Count == 0 ? null : args[0].Eval(ctx.With(scope, scope.Rows[0]));
            }
        }

        #endregion
    }
}
