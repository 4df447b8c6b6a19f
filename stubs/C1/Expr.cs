// Stand-in for the ComponentOne report engine's expressions (calculated fields, C1.C1Report):
// what Reports.cs writes for the labels report, plus < and Sum for totals and Format for
// numbers (see Report.cs).
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;

namespace C1.C1Report
{

    // Evaluates as it reads: And, then comparisons, then &, then values and functions.
    class Expr
    {
        string s;
        int p;
        DataRow row;
        IList<DataRow> scope;

        internal static object Eval(string text, DataRow row, IList<DataRow> scope)
        {
            Expr e = new Expr { s = text, row = row, scope = scope };
            object v = e.And();
            e.Space();
            if (e.p < text.Length)
                throw e.Error();
            return v;
        }

        Exception Error() => new FormatException("Cannot read the expression at " + p + ": " + s);

        void Space()
        {
            while (p < s.Length && char.IsWhiteSpace(s[p]))
                p++;
        }

        bool Is(string t)
        {
            Space();
            if (string.Compare(s, p, t, 0, t.Length, StringComparison.OrdinalIgnoreCase) != 0)
                return false;
            p += t.Length;
            return true;
        }

        void Expect(string t)
        {
            if (!Is(t))
                throw Error();
        }

        object And()
        {
            object a = Compare();
            while (Is("And"))
            {
                object b = Compare();
                a = Truth(a) && Truth(b);
            }
            return a;
        }

        object Compare()
        {
            object a = Join();
            foreach (string op in new[] { "<>", "=", ">", "<" })
            {
                if (Is(op))
                {
                    int c = Order(a, Join());
                    return op == "<>" ? c != 0 : op == "=" ? c == 0 : op == ">" ? c > 0 : c < 0;
                }
            }
            return a;
        }

        object Join()
        {
            object a = Value();
            while (Is("&"))
                a = Convert.ToString(a) + Convert.ToString(Value());
            return a;
        }

        object Value()
        {
            if (Is("("))
            {
                object v = And();
                Expect(")");
                return v;
            }
            if (Is("\""))
            {
                string text = "";
                while (true)
                {
                    int q = s.IndexOf('"', p);
                    if (q < 0)
                        throw Error();
                    text += s.Substring(p, q - p);
                    p = q + 1;
                    if (p == s.Length || s[p] != '"')
                        return text;
                    text += "\"";
                    p++;
                }
            }
            if (Is("["))
            {
                int q = s.IndexOf(']', p);
                string column = s.Substring(p, q - p);
                p = q + 1;
                return row == null ? null : row[column];
            }
            int start = p;
            while (p < s.Length && (char.IsLetterOrDigit(s[p]) || s[p] == '.'))
                p++;
            string word = s.Substring(start, p - start).ToUpperInvariant();
            if (word.Length > 0 && char.IsDigit(word[0]))
                return double.Parse(word, CultureInfo.InvariantCulture);
            if (!Is("("))
                return word == "TRUE" ? true : word == "FALSE" ? (object)false : throw Error();
            if (word == "SUM")
            {
                // Reads the argument once per record of the scope, then once more to pass it.
                double total = 0;
                int at = p;
                DataRow current = row;
                foreach (DataRow r in scope)
                {
                    p = at;
                    row = r;
                    object v = And();
                    total += v == null || v is DBNull ? 0 : Convert.ToDouble(v);
                }
                p = at;
                row = null;
                And();
                row = current;
                Expect(")");
                return total;
            }
            List<object> a = new List<object>();
            do
                a.Add(And());
            while (Is(","));
            Expect(")");
            string x = Convert.ToString(a[0]);
            switch (word)
            {
                case "IIF":
                    return Truth(a[0]) ? a[1] : a[2];
                case "ISEMPTY":
                    return x == "";
                case "LEN":
                    return (double)x.Length;
                case "UCASE":
                    return x.ToUpper();
                case "LEFT":
                    return x.Substring(0, Math.Min(x.Length, Convert.ToInt32(a[1])));
                case "FORMAT":
                    return string.Format("{0:" + a[1] + "}", a[0]);
            }
            throw Error();
        }

        static bool Truth(object v) => v is bool ? (bool)v : v != null && !(v is DBNull) && Convert.ToDouble(v) != 0;

        // Text or an empty value compares as text, anything else as numbers.
        static int Order(object a, object b)
        {
            if (a is string || b is string || a == null || b == null || a is DBNull || b is DBNull)
                return string.CompareOrdinal(Convert.ToString(a), Convert.ToString(b));
            return Convert.ToDouble(a).CompareTo(Convert.ToDouble(b));
        }
    }
}
