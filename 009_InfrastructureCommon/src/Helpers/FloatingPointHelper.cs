/*
 * Renders numbers as plain decimal text with no exponent. Each overload first makes a string, and
 * the string overload rewrites it only if it matches the scientific pattern. That rewrite moves
 * the decimal separator by the exponent. Any other string is returned unchanged.
 */
using System;
using System.Text;
using System.Text.RegularExpressions;
using System.Globalization;

namespace Infrastructure.Common.Helpers
{
	public static class FloatingPointHelper
	{
		/// <summary>
		/// The lazy tail followed by 0* drops trailing fraction zeros, so "1.500E+3" captures tail
		/// "5".
		/// </summary>
		static readonly Regex RxScientific = new Regex(@"^(?<sign>-?)(?<head>\d+)(\.(?<tail>\d*?)0*)?E(?<exponent>[+\-]\d+)$", RegexOptions.ExplicitCapture | RegexOptions.CultureInvariant | RegexOptions.IgnoreCase);

		public static string ToStringNoScientificNotation(int value)
		{
			return ToStringNoScientificNotation(value.ToString(CultureInfo.InvariantCulture), NumberFormatInfo.CurrentInfo);
		}

		public static string ToStringNoScientificNotation(this decimal value)
		{
			// Dividing by this one-with-many-zeros value strips trailing zeros from the decimal's
			// scale, so 1.500m prints as "1.5".
			string rawResult = (value / 1.000000000000000000000000000000000m).ToString(CultureInfo.InvariantCulture);
			return ToStringNoScientificNotation(rawResult, NumberFormatInfo.CurrentInfo);
		}

		public static string ToStringNoScientificNotation(float value)
		{
			// The "r" format can give exponent text for small floats, such as "1E-05", which the
			// string overload expands to "0.00001".
			string rawResult = value.ToString("r", NumberFormatInfo.InvariantInfo);
			return ToStringNoScientificNotation(rawResult, NumberFormatInfo.InvariantInfo);
		}

		public static string ToStringNoScientificNotationWithPrecision(decimal value, int precision)
		{
			// Rounds half away from zero, so 2.345 at precision 2 gives "2.35".
			return decimal.Round(decimal.Parse(ToStringNoScientificNotation(value), CultureInfo.InvariantCulture), precision, MidpointRounding.AwayFromZero)
				.ToString(CultureInfo.InvariantCulture);
		}

		public static string ToStringNoScientificNotation(string result, NumberFormatInfo formatInfo)
		{
			Match m = RxScientific.Match(result);
			if (m.Success)
			{
				int exp = int.Parse(m.Groups["exponent"].Value, NumberStyles.Integer, NumberFormatInfo.InvariantInfo);
				StringBuilder buf = new StringBuilder(result.Length + Math.Abs(exp));
				buf.Append(m.Groups["sign"].Value);
				// For "1.25E+3", head is 1, tail is 25 and exp is 3. Since exp is not below the
				// tail length, one zero is padded: "1250". For "1.2345E+2" the separator goes
				// after two tail digits: "123.45".
				if (exp >= 0)
				{
					buf.Append(m.Groups["head"].Value);
					string tail = m.Groups["tail"].Value;
					if (exp < tail.Length)
					{
						buf.Append(tail, 0, exp);
						buf.Append(formatInfo.NumberDecimalSeparator);
						buf.Append(tail, exp, tail.Length - exp);
					}
					else
					{
						buf.Append(tail);
						buf.Append('0', exp - tail.Length);
					}
				}
				else
				{
					// For "1.5E-3", -exp-1 gives two zeros after "0.", then head and tail follow:
					// "0.0015".
					buf.Append('0');
					buf.Append(formatInfo.NumberDecimalSeparator);
					buf.Append('0', -exp - 1);
					buf.Append(m.Groups["head"].Value);
					buf.Append(m.Groups["tail"].Value);
				}
				result = buf.ToString();
			}
			return result;
		}
	}
}
