/*
 * Maps PersonGender values to localized text from the Global resources, and maps resource text
 * back to a PersonGender.
 */
using Infrastructure.Common.Resources;
using Infrastructure.DataContract.Enum;
using System.Globalization;

namespace Infrastructure.Common.Helpers
{
	public class PersonGenderHelper
	{
		/// <summary>
		/// Resources are read for the given culture without changing Global.Culture, so other
		/// callers of Global are not affected while this runs.
		/// </summary>
		public static string GetLocalizeText(PersonGender personGender, CultureInfo cultureInfo = null)
		{
			// A null culture falls back to Global.Culture. Enum values outside the four listed
			// cases return an empty string.
			var culture = cultureInfo ?? Global.Culture;

			string text;

			switch (personGender)
			{
				case PersonGender.None:
					text = Global.ResourceManager.GetString(nameof(Global.PersonGenderNone), culture);
					break;
				case PersonGender.Unknown:
					text = Global.ResourceManager.GetString(nameof(Global.PersonGenderUnknown), culture);
					break;
				case PersonGender.Male:
					text = Global.ResourceManager.GetString(nameof(Global.PersonGenderMale), culture);
					break;
				case PersonGender.Female:
					text = Global.ResourceManager.GetString(nameof(Global.PersonGenderFemale), culture);
					break;
				default:
					text = string.Empty;
					break;
			}

			return text;
		}

		/// <summary>
		/// Compares the input with exact, case-sensitive equality against the strings from Global's
		/// properties. Text that matches none of them, including null, gives Unknown.
		/// </summary>
		public static PersonGender Get(string personGender)
		{
			if (personGender == Global.PersonGenderNone)
				return PersonGender.None;
			if (personGender == Global.PersonGenderMale)
				return PersonGender.Male;
			if (personGender == Global.PersonGenderFemale)
				return PersonGender.Female;
			if (personGender == Global.PersonGenderUnknown)
				return PersonGender.Unknown;
			return PersonGender.Unknown;
		}
	}
}
