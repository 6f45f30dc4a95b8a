// Stand-in for GrapeCity ActiveReports' Length, written from this project's callers: page sizes and
// margins of a report ("21cm", "29.7cm", "8.5in"); built with new Length(string) or a cast from a
// string, compared with ==, shown with ToString(). A text that is not a length throws.
using System;
using System.Globalization;
using System.Text.RegularExpressions;

namespace GrapeCity.ActiveReports.Extensibility.Definition.Components
{
    /// <summary>
    /// A length with its unit (in, cm, mm, pt, pc).
    /// </summary>
    public struct Length : IEquatable<Length>
    {
        private static readonly Regex Pattern = new Regex(@"^\s*([+-]?(\d+(\.\d*)?|\.\d+))\s*(in|cm|mm|pt|pc)\s*$",
            RegexOptions.IgnoreCase | RegexOptions.CultureInvariant);

        private readonly string text;
        private readonly double points;

        public Length(string value)
        {
            var m = value == null ? null : Pattern.Match(value);
            if (m == null || !m.Success)
            {
                throw new FormatException("不是有效的长度: " + value);
            }
            double number = double.Parse(m.Groups[1].Value, CultureInfo.InvariantCulture);
            string unit = m.Groups[4].Value.ToLowerInvariant();
            text = value.Trim();
            points = number * PointsPer(unit);
        }

        private static double PointsPer(string unit)
        {
            switch (unit)
            {
                case "in": return 72d;
                case "cm": return 72d / 2.54d;
                case "mm": return 72d / 25.4d;
                case "pc": return 12d;
                default: return 1d;
            }
        }

        internal double Points
        {
            get { return points; }
        }

        public static implicit operator Length(string value)
        {
            return new Length(value);
        }

        public static bool operator ==(Length a, Length b)
        {
            return a.Equals(b);
        }

        public static bool operator !=(Length a, Length b)
        {
            return !a.Equals(b);
        }

        // Lengths in different units are equal when they measure the same (21cm == 210mm).
        public bool Equals(Length other)
        {
            return Math.Abs(points - other.points) < 0.001d;
        }

        public override bool Equals(object obj)
        {
            return obj is Length && Equals((Length)obj);
        }

        public override int GetHashCode()
        {
            return Math.Round(points, 2).GetHashCode();
        }

        public override string ToString()
        {
            return text ?? "0in";
        }
    }
}
