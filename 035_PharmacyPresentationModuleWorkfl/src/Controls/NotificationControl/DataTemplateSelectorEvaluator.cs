/*
 * Runs a DataTemplateSelector outside an items control and exposes the template it picks as a
 * bindable property, hiding the container element when no template is chosen. Changing any of the
 * three inputs (InputDataTemplateSelector, Item, ContainerObject) reruns Update, so bindings may
 * set them in any order. Update passes the current Item and ContainerObject to SelectTemplate,
 * stores the result in OutputDataTemplate, and then shows or hides the container.
 */
using System.ComponentModel.Design;
using System.Windows;
using System.Windows.Controls;

namespace Pharmacy.Presentation.Module.Workflow.Controls.NotificationControl
{
	public class DataTemplateSelectorEvaluator : Control
	{
		public const string InputDataTemplateSelectorPropertyName = "InputDataTemplateSelector";

		public static readonly DependencyProperty InputDataTemplateSelectorProperty = DependencyProperty.Register(
			InputDataTemplateSelectorPropertyName, typeof(DataTemplateSelector), typeof(DataTemplateSelectorEvaluator),
			new UIPropertyMetadata(null, delegate(DependencyObject s, DependencyPropertyChangedEventArgs e)
			{
				((DataTemplateSelectorEvaluator)s).Update();
			}));

		public DataTemplateSelector InputDataTemplateSelector
		{
			get { return (DataTemplateSelector)GetValue(InputDataTemplateSelectorProperty); }
			set { SetValue(InputDataTemplateSelectorProperty, value); }
		}

		
		public const string OutputDataTemplatePropertyName = "OutputDataTemplate";

		/// <summary>
		/// Output only: no change callback, so writing it directly does not rerun Update or touch
		/// the container.
		/// </summary>
		public static readonly DependencyProperty OutputDataTemplateProperty = DependencyProperty.Register(
			OutputDataTemplatePropertyName, typeof(DataTemplate), typeof(DataTemplateSelectorEvaluator), 
			new UIPropertyMetadata());

		public DataTemplate OutputDataTemplate
		{
			get { return (DataTemplate)GetValue(OutputDataTemplateProperty); }
			set { SetValue(OutputDataTemplateProperty, value); }
		}

		/// <summary>
		/// A null selector, a null result and any exception thrown by the selector all lead to the
		/// same outcome: no template, and the container hidden.
		/// </summary>
		private void Update()
		{
			if (InputDataTemplateSelector == null)
			{
				OutputDataTemplate = null;
			}
			else
			{
				try
				{
					OutputDataTemplate = InputDataTemplateSelector.SelectTemplate(Item, ContainerObject);
				}
				catch
				{
					OutputDataTemplate = null;
				}
			}
			// Only a UIElement container is shown or hidden; any other DependencyObject only feeds
			// SelectTemplate.
			var element = ContainerObject as UIElement;
			if (element == null)
				return;
			if (OutputDataTemplate != null)
			{
				// ClearValue drops the local values set below, so styles, bindings or defaults
				// govern these properties again instead of a forced Visible.
				element.ClearValue(UIElement.VisibilityProperty);
				element.ClearValue(UIElement.FocusableProperty);
				element.ClearValue(UIElement.IsHitTestVisibleProperty);
				return;
			}
			// Hidden keeps the element's layout space, unlike Collapsed, and with Focusable and
			// hit testing off it cannot take keyboard focus or mouse input.
			element.Visibility = Visibility.Hidden;
			element.Focusable = false;
			element.IsHitTestVisible = false;
		}

		public const string ItemPropertyName = "Item";

		public static readonly DependencyProperty ItemProperty = DependencyProperty.Register(
			ItemPropertyName, typeof(object), typeof(DataTemplateSelectorEvaluator),
			new UIPropertyMetadata(null, delegate(DependencyObject s, DependencyPropertyChangedEventArgs e)
			{
				((DataTemplateSelectorEvaluator)s).Update();
			}));

		public object Item
		{
			get { return GetValue(ItemProperty); }
			set { SetValue(ItemProperty, value); }
		}

		public const string ContainerObjectPropertyName = "ContainerObject";

		public static readonly DependencyProperty ContainerObjectProperty = DependencyProperty.Register(
			ContainerObjectPropertyName, typeof(DependencyObject), typeof(DataTemplateSelectorEvaluator),
			new UIPropertyMetadata(null, delegate(DependencyObject s, DependencyPropertyChangedEventArgs e)
			{
				((DataTemplateSelectorEvaluator)s).Update();
			}));

		public DependencyObject ContainerObject
		{
			get { return (DependencyObject)GetValue(ContainerObjectProperty); }
			set { SetValue(ContainerObjectProperty, value); }
		}
	}
}
