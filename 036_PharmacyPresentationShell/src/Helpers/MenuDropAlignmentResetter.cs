/*
 * Clears a private static SystemParameters field by reflection when menu drop alignment reads as
 * true, and again on each static property change.
 */
using System.Reflection;
using System.Windows;

namespace Pharmacy.Presentation.Shell.Helpers {
	public class MenuDropAlignmentResetter
	{
		FieldInfo _menuDropAlignmentField;
		public void HookUp()
		{
			_menuDropAlignmentField = typeof(SystemParameters).GetField("_menuDropAlignment", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static);

			// If the field is not found, nothing is hooked.
			if (_menuDropAlignmentField != null)
			{
				EnsureStandardPopupAlignment();
				SystemParameters.StaticPropertyChanged += (a, b) => EnsureStandardPopupAlignment();
			}
		}

		void EnsureStandardPopupAlignment()
		{
			if (SystemParameters.MenuDropAlignment && _menuDropAlignmentField != null)
				_menuDropAlignmentField.SetValue(null, false);
		}
	}
}
