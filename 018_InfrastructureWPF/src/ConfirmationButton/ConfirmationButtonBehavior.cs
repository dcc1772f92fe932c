/*
 * Attaches to a Button and puts an optional confirmation popup between its click and Command. A
 * click first checks Command.CanExecute, then may refresh ShowConfirmation from
 * UpdateShowConfirmationCommand's CanExecute. If confirmation is needed, a SmartPopup opens;
 * otherwise Command runs at once. The popup is held in one static property shared by every
 * instance of this behavior, built on first use and re-targeted to the clicked button each time it
 * opens. The view model reports the user's choice back through ActionToDo. Separately, the
 * button's IsEnabled follows Command.CanExecute through a CanExecuteChanged subscription.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Interactivity;
using Infrastructure.WPF.Helpers;
using Infrastructure.WPF.SmartPopupControl;
using CommonServiceLocator;
using Unity;

namespace Infrastructure.WPF.ConfirmationButton
{
	public class ConfirmationButtonBehavior : Behavior<Button>
	{
		#region Properties

		/// <summary>
		/// When true, a click opens the popup instead of running Command. If
		/// UpdateShowConfirmationCommand is set, every click overwrites this value.
		/// </summary>
		public static readonly DependencyProperty ShowConfirmationProperty =
		   DependencyProperty.Register("ShowConfirmation", typeof(bool), typeof(ConfirmationButtonBehavior), new PropertyMetadata());

		public bool ShowConfirmation
		{
			get { return (bool)GetValue(ShowConfirmationProperty); }
			set { SetValue(ShowConfirmationProperty, value); }
		}
		/// <summary>
		/// Passed to the view model as the first argument of SetParameter each time the popup is
		/// prepared.
		/// </summary>
		public static readonly DependencyProperty TextProperty =
			DependencyProperty.Register("Text", typeof(string), typeof(ConfirmationButtonBehavior), new PropertyMetadata());

		public string Text
		{
			get { return (string)GetValue(TextProperty); }
			set { SetValue(TextProperty, value); }
		}

		/// <summary>
		/// Applied only when non-empty. Because the view model is shared, an empty value leaves
		/// whatever text an earlier button set.
		/// </summary>
		public static readonly DependencyProperty OkButtonTextProperty =
		   DependencyProperty.Register("OkButtonText", typeof(string), typeof(ConfirmationButtonBehavior), new PropertyMetadata());

		public string OkButtonText
		{
			get { return (string)GetValue(OkButtonTextProperty); }
			set { SetValue(OkButtonTextProperty, value); }
		}
		public static readonly DependencyProperty CancelButtonTextProperty =
		   DependencyProperty.Register("CancelButtonText", typeof(string), typeof(ConfirmationButtonBehavior), new PropertyMetadata());

		public string CancelButtonText
		{
			get { return (string)GetValue(CancelButtonTextProperty); }
			set { SetValue(CancelButtonTextProperty, value); }
		}

		/// <summary>
		/// Its CanExecute drives the button's IsEnabled, and it is executed either directly or
		/// after the user confirms.
		/// </summary>
		public static readonly DependencyProperty CommandProperty =
		   DependencyProperty.Register("Command", typeof(ICommand), typeof(ConfirmationButtonBehavior), new PropertyMetadata());

		public ICommand Command
		{
			get { return (ICommand)GetValue(CommandProperty); }
			set { SetValue(CommandProperty, value); }
		}

		/// <summary>
		/// When null, the button itself is passed to Command as the parameter.
		/// </summary>
		public static readonly DependencyProperty CommandParameterProperty =
		   DependencyProperty.Register("CommandParameter", typeof(object), typeof(ConfirmationButtonBehavior), new PropertyMetadata());

		public object CommandParameter
		{
			get { return GetValue(CommandParameterProperty); }
			set { SetValue(CommandParameterProperty, value); }
		}

		/// <summary>
		/// Only CanExecute is called, never Execute, and its result becomes ShowConfirmation.
		/// </summary>
		public static readonly DependencyProperty UpdateShowConfirmationCommandProperty =
			DependencyProperty.Register("UpdateShowConfirmationCommand", typeof(ICommand), typeof(ConfirmationButtonBehavior), new PropertyMetadata());

		public ICommand UpdateShowConfirmationCommand
		{
			get { return (ICommand)GetValue(UpdateShowConfirmationCommandProperty); }
			set { SetValue(UpdateShowConfirmationCommandProperty, value); }
		}

		public static readonly DependencyProperty UpdateShowConfirmationCommandParameterProperty =
			DependencyProperty.Register("UpdateShowConfirmationCommandParameter", typeof(object), typeof(ConfirmationButtonBehavior), new PropertyMetadata());

		public object UpdateShowConfirmationCommandParameter
		{
			get { return GetValue(UpdateShowConfirmationCommandParameterProperty); }
			set { SetValue(UpdateShowConfirmationCommandParameterProperty, value); }
		}

		/// <summary>
		/// Defaults to true and is copied onto the shared popup on every open.
		/// </summary>
		public static readonly DependencyProperty SendCloseOverlapPopupEventProperty =
			DependencyProperty.Register("SendCloseOverlapPopupEvent", typeof(bool), typeof(ConfirmationButtonBehavior), new PropertyMetadata(true));

		public bool SendCloseOverlapPopupEvent
		{
			get { return (bool)GetValue(SendCloseOverlapPopupEventProperty); }
			set { SetValue(SendCloseOverlapPopupEventProperty, value); }
		}

		public static readonly DependencyProperty IgnoreModalityProperty =
			DependencyProperty.Register("IgnoreModality", typeof(bool), typeof(ConfirmationButtonBehavior), new PropertyMetadata(false));

		public bool IgnoreModality
		{
			get { return (bool)GetValue(IgnoreModalityProperty); }
			set { SetValue(IgnoreModalityProperty, value); }
		}

		/// <summary>
		/// Kept so the same delegate can be removed from the old command when Command is replaced.
		/// </summary>
		private EventHandler _canExecutEventHandler;

		#endregion

		protected override void OnAttached()
		{
			this.AssociatedObject.Click += AssociatedObject_Click;
		}

		protected override void OnDetaching()
		{
			this.AssociatedObject.Click -= AssociatedObject_Click;
		}

		/// <summary>
		/// Changes made while no button is attached skip this syncing and only reach the base
		/// class.
		/// </summary>
		protected override void OnPropertyChanged(DependencyPropertyChangedEventArgs e)
		{
			if (this.AssociatedObject != null)
			{
				if (e.Property == CommandProperty)
				{
					ICommand oldCommand = e.OldValue as ICommand;
					if (oldCommand != null)
					{
						oldCommand.CanExecuteChanged -= _canExecutEventHandler;
					}
					ICommand newCommand = e.NewValue as ICommand;
					if (newCommand != null)
					{
						// A new delegate replaces the stored one, which has just been unsubscribed
						// from the old command.
						_canExecutEventHandler = new EventHandler(this.OnCanExecuteChanged);
						newCommand.CanExecuteChanged += _canExecutEventHandler;
						this.AssociatedObject.IsEnabled = CanExecuteCommand(newCommand);
					}
				}
				else if (e.Property == CommandParameterProperty)
				{
					// A new parameter can change the CanExecute result, so the enabled state is
					// recomputed.
					this.AssociatedObject.IsEnabled = CanExecuteCommand();
				}
			}
			base.OnPropertyChanged(e);
		}

		private void OnCanExecuteChanged(object sender, EventArgs eventArgs)
		{
			// The command raising the event is evaluated, with the current CommandParameter or the
			// button as its parameter.
			this.AssociatedObject.IsEnabled = CanExecuteCommand(sender as ICommand);
		}

		#region Private Methods

		// Instance Pattern
		private static SmartPopup SmartPopupConfirmationButtonView { get; set; }

		private SmartPopup GetSmartPopupConfirmation()
		{
			ConfirmationButtonViewModel viewModel = null;
			// First use across all instances: the view and view model are resolved from the Unity
			// container through the service locator and linked by DataContext.
			if (SmartPopupConfirmationButtonView == null)
			{
				var view = ServiceLocator.Current.GetInstance<IUnityContainer>().Resolve<ConfirmationButtonView>();
				viewModel = ServiceLocator.Current.GetInstance<IUnityContainer>().Resolve<ConfirmationButtonViewModel>();
				view.DataContext = viewModel;
				SmartPopupConfirmationButtonView = new SmartPopup
				{
					IsModal = true,
					IsOpen = false,
					StaysOpen = true,
					UseArrowDecorator = true,
					CenterSyncronize = true,
					Focusable = false,
					Child = view,
					Visibility = Visibility.Visible,
					VerticalAlignment = VerticalAlignment.Center,
					ArrowPosition = Alignment.Bottom,
					ArrowAlignment = Alignment.Center,
					PopupAlignment = Alignment.Center,
					Placement = System.Windows.Controls.Primitives.PlacementMode.Top,
					IsArrowPlacementSyncronized = true,
					IgnoreIsModalPopupChanged = true
				};
				SmartPopupConfirmationButtonView.SetResourceReference(FrameworkElement.StyleProperty, "SmartPopupStyle");

				// The popup is added to the window's content, which must be a Panel for this cast
				// to succeed; it is added only once, to the window of the first clicked button.
				var window = UI.TryFindParent<Window>(this.AssociatedObject);
				((Panel)window.Content).Children.Add(SmartPopupConfirmationButtonView);
				SmartPopupConfirmationButtonView.SetParentWindow(window);
			}
			else
			{
				// On later calls, the view model is recovered from the popup's existing child
				// view.
				if (SmartPopupConfirmationButtonView.Child is ConfirmationButtonView associatedView)
				{
					viewModel = associatedView.DataContext as ConfirmationButtonViewModel;
				}
			}
			// These per-button settings are re-applied on every call because one popup serves
			// every behavior instance.
			SmartPopupConfirmationButtonView.SendCloseOverlapPopupEvent = SendCloseOverlapPopupEvent;
			SmartPopupConfirmationButtonView.PlacementTarget = this.AssociatedObject;
			SmartPopupConfirmationButtonView.IgnoreModalityFromParent = IgnoreModality;

			if (viewModel != null)
			{
				// Registers this instance's ActionToDo as the callback, so the confirmation result
				// runs this button's Command.
				viewModel.SetParameter(Text, SmartPopupConfirmationButtonView, ActionToDo);
				if (!string.IsNullOrEmpty(OkButtonText))
				{
					viewModel.OkButtonText = OkButtonText;
				}
				if (!string.IsNullOrEmpty(CancelButtonText))
				{
					viewModel.CancelButtonText = CancelButtonText;
				}
			}
			return SmartPopupConfirmationButtonView;
		}

		#endregion

		#region Private Handlers

		/// <summary>
		/// Nothing happens unless Command can execute. The confirmation flag is refreshed before it
		/// is read, so UpdateShowConfirmationCommand decides per click.
		/// </summary>
		private void AssociatedObject_Click(object sender, RoutedEventArgs e)
		{
			if (CanExecuteCommand())
			{
				UpdateShowConfirmation();
				if (ShowConfirmation)
				{
					GetSmartPopupConfirmation().IsOpen = true;
				}
				else
				{
					ExecuteCommand();
				}
			}
		}

		/// <summary>
		/// A false result (the user declined) leaves Command unexecuted.
		/// </summary>
		private void ActionToDo(bool result)
		{
			if (result)
			{
				ExecuteCommand();
			}
		}

		/// <summary>
		/// Without an update command, ShowConfirmation keeps its bound or set value.
		/// </summary>
		private void UpdateShowConfirmation()
		{
			if (UpdateShowConfirmationCommand != null)
			{
				object parameter = null;
				if (UpdateShowConfirmationCommandParameter != null)
				{
					parameter = UpdateShowConfirmationCommandParameter;
				}
				ShowConfirmation = UpdateShowConfirmationCommand.CanExecute(parameter);
			}
		}

		private void ExecuteCommand()
		{
			if (this.Command != null)
			{
				object parameter = this.AssociatedObject;
				if (CommandParameter != null)
				{
					parameter = CommandParameter;
				}
				// CanExecute is checked again because state may change while the popup is open.
				if (this.Command.CanExecute(parameter))
				{
					this.Command.Execute(parameter);
				}
			}
		}

		/// <summary>
		/// Uses the given command, or Command when none is passed. For example, a generic command
		/// type with a null CommandParameter returns false without calling CanExecute, which
		/// disables the button.
		/// </summary>
		private bool CanExecuteCommand(ICommand value = null)
		{
			if (value == null)
			{
				value = this.Command;
			}
			if (value != null)
			{
				if (value.GetType().IsGenericType && CommandParameter == null)
				{
					return false;
				}

				object parameter = this.AssociatedObject;
				if (CommandParameter != null)
				{
					parameter = CommandParameter;
				}
				return value.CanExecute(parameter);
			}
			// With no command at all, the result is false, so the button stays disabled and clicks
			// do nothing.
			return false;
		}

		#endregion
	}
}
