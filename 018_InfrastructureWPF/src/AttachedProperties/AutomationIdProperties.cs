/*
 * Defines an attached AutomationId string. Each change to it is copied into the target element's
 * Uid, so a value set or bound in markup also becomes the element's Uid.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace Infrastructure.WPF.AttachedProperties
{
    public class AutomationIdProperties : UIElement
	{
		public static readonly DependencyProperty AutomationIdProperty =
			DependencyProperty.RegisterAttached("AutomationId", typeof(string), typeof(AutomationIdProperties),
				new FrameworkPropertyMetadata("", AutomationIdChanged)
				{
					BindsTwoWayByDefault = true,
                    DefaultUpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged
				});

		/// <summary>
		/// Runs only when the value changes. The default empty string is therefore not copied into
		/// Uid until something sets the property.
		/// </summary>
		private static void AutomationIdChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			d.SetValue(UidProperty, e.NewValue);
		}

		public static string GetAutomationId(DependencyObject d)
		{
			return (string)d.GetValue(AutomationIdProperty);
		}

		public static void SetAutomationId(DependencyObject d, string value)
		{
			d.SetValue(AutomationIdProperty, value);
		}
	}
}
