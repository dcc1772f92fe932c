using Infrastructure.Common.Resources;
using Infrastructure.DataContract.Enum;
using System.Globalization;

namespace Infrastructure.Common.Helpers
{
	public class PersonGenderHelper
	{
		/// <summary>
		/// Global.Culture is switched temporarily and restored afterwards, so other callers of
		/// Global see the change while this runs.
		/// </summary>
		public static string GetLocalizeText(PersonGender personGender, CultureInfo cultureInfo = null)
		{
			var currentThreadCulture = Global.Culture;

			if (cultureInfo != null) Global.Culture = cultureInfo;

			string text;

			switch (personGender)
			{
				case PersonGender.None:
					text = Global.PersonGenderNone;
					break;
				case PersonGender.Unknown:
					text = Global.PersonGenderUnknown;
					break;
				case PersonGender.Male:
					text = Global.PersonGenderMale;
					break;
				case PersonGender.Female:
					text = Global.PersonGenderFemale;
					break;
				default:
					text = string.Empty;
					break;
			}

			Global.Culture = currentThreadCulture;
			return text;
		}

		/// <summary>
		/// Compares against text in the current Global culture; any text that matches no gender,
		/// null included, maps to Unknown.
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
