/*
 * Serves as both IFormatProvider and ICustomFormatter for string.Format, so every placeholder
 * argument goes through Format. "{0:id}" with a string argument inserts the translation of that
 * text id. "{0:p|one|many}" with an integer argument picks the plural form for the current
 * language. Any other format goes to IFormattable using the current culture.
 */
using System;
using System.Globalization;
using System.Linq;

namespace StreamGame.Localization
{
	/// <summary>
	/// Formats parameters of localized texts: text ids, plural forms and formattable values
	/// </summary>
	public class LocalizedTextFormatter : IFormatProvider, ICustomFormatter
	{
		#region IFormatProvider

		public object GetFormat(Type formatType)
		{
			// Returning itself for any requested type is what makes string.Format call Format for
			// each argument.
			return this;
		}

		#endregion

		#region ICustomFormatter

		public string Format(string format, object arg, IFormatProvider formatProvider)
		{
			var textId = arg as string;
			if (textId != null && format == "id")
			{
				return LocalizationManager.Get.GetString(textId);
			}

			// Only int, byte, short and long count as integers; uint or float arguments fall
			// through to ordinary formatting.
			if (format != null && IsInteger(arg))
			{
				var parts = format.Split('|');
				if (parts.Length > 1 && parts[0] == "p")
				{
					// With English current, "{0:p|file|files}" and argument 3 yields "files".
					return Pluralize(Convert.ToInt64(arg), parts.Skip(1).ToArray());
				}
			}

			var formattable = arg as IFormattable;
			if (format != null && formattable != null)
			{
				return formattable.ToString(format, CultureInfo.CurrentCulture);
			}

			// For an argument that is not IFormattable, the format is used as a whole composite
			// format string with the argument as {0}.
			return format != null ? string.Format(format, arg) : arg.ToString();
		}

		#endregion

		#region Utils

		string Pluralize(long value, string[] forms)
		{
			long absValue = Math.Abs(value);
			switch (LocalizationManager.Get.CurrentLanguage)
			{
				case Language.English:
					if (forms.Length != 2)
					{
						throw new FormatException("Need two forms to pluralize.");
					}
					// Only values above 1 take the second form, so 0 and 1 both select forms[0].
					return absValue > 1 ? forms[1] : forms[0];
				case Language.Russian:
					if (forms.Length != 3)
					{
						throw new FormatException("Need three forms to pluralize.");
					}
					// Worked examples: 12 → last two digits 12 → forms[2]; 21 → last digit 1 →
					// forms[0]; 104 → 4 → forms[1]; 25 → forms[2].
					long lastTwoDigits = absValue % 100;
					if (lastTwoDigits >= 10 && lastTwoDigits <= 20)
					{
						return forms[2];
					}
					long lastDigit = absValue % 10;
					if (lastDigit == 1)
					{
						return forms[0];
					}
					if (lastDigit == 2 || lastDigit == 3 || lastDigit == 4)
					{
						return forms[1];
					}
					return forms[2];
				default:
					// Any other language yields empty text.
					return string.Empty;
			}
		}

		bool IsInteger(object value)
		{
			return value is int || value is byte || value is short || value is long;
		}

		#endregion
	}
}
