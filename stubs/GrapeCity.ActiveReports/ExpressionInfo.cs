// Stand-in for GrapeCity ActiveReports' ExpressionInfo, written from this project's callers: report
// parameter values and Visibility.Hidden are given as strings ("true", "false", "=Fields!X.Value")
// and cast to ExpressionInfo.
namespace GrapeCity.ActiveReports.Expressions
{
    /// <summary>
    /// An RDL expression: a constant, or a formula starting with "=".
    /// </summary>
    public sealed class ExpressionInfo
    {
        private readonly string expression;

        private ExpressionInfo(string expression)
        {
            this.expression = expression ?? string.Empty;
        }

        public static implicit operator ExpressionInfo(string expression)
        {
            return expression == null ? null : new ExpressionInfo(expression);
        }

        public override string ToString()
        {
            return expression;
        }

        public override bool Equals(object obj)
        {
            var other = obj as ExpressionInfo;
            return other != null && other.expression == expression;
        }

        public override int GetHashCode()
        {
            return expression.GetHashCode();
        }
    }
}
