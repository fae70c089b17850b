// Stand-in helper for Unity's number formatting in ToString (not a Unity type): invariant culture, no "-0.0".
using System.Globalization;

namespace UnityEngine
{
    internal static class MathFormat
    {
        // Unity's Mono printed a value that rounds to zero without a minus sign; .NET would print "-0.0".
        internal static string F(float value, string format)
        {
            string s = value.ToString(format, CultureInfo.InvariantCulture);
            if (s.Length > 1 && s[0] == '-' && s.Trim('-', '0', '.') == "") s = s.Substring(1);
            return s;
        }
    }
}
