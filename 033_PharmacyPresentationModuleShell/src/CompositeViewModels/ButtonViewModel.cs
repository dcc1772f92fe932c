using System.Collections.ObjectModel;
using System;
using Pharmacy.Presentation.PrismEvent;
using Microsoft.Practices.Prism.Commands;
using Pharmacy.Presentation.Composite;
using Microsoft.Practices.ObjectBuilder2;

namespace Pharmacy.Presentation.Module.Shell.CompositeViewModels
{
	/// <summary>
	/// <see cref="ViewModelBase"/> support for the ButtonWithDropDown (MegaMenu).
	/// </summary>
	public class DropDownButtonViewModel : ButtonViewModelBase
	{
		/// <summary>
		/// Not created here, so it stays null until a caller assigns Buttons.
		/// </summary>
		private ObservableCollection<ButtonViewModel> _buttons;

		/// <see cref="ButtonViewModelBase.CurrentContext"/>
		public override Infrastructure.DataContract.Common.ButtonCommandContext CurrentContext
		{
			set
			{
				// The base context is set first, then the same context is pushed to every child.
				// Setting it on the dropdown alone keeps all the buttons in its menu in sync. This
				// throws if Buttons was never assigned.
				base.CurrentContext = value;
				// Only buttons present at this moment get the context. Buttons added later keep
				// their own value until the context is set again.
				Buttons.ForEach(b => b.CurrentContext = value);
			}
		}

		/// <summary>
		/// Gets or sets the buttons.
		/// </summary>
		/// <value>
		/// The buttons.
		/// </value>
		public ObservableCollection<ButtonViewModel> Buttons
		{
			get
			{
				return _buttons;
			}
			set
			{
				_buttons = value;
				RaisePropertyChanged(() => Buttons);
			}
		}
	}

	/// <summary>
	/// A ViewModel of a button which can be inserted into <see cref="ShellViewModel.Buttons"/>.
	/// </summary>
	public class ButtonViewModel : ButtonViewModelBase
	{
		private string _shortcutOverlay;
		private string _toolTip;
		private bool _toolTipShowOnDisabled;


		public ButtonViewModel()
		{
			// Each instance subscribes when it is created, and handles only the events whose
			// target id matches its own ButtonUniqueId.
			EventManager.Subscribe<ChangeMegaMenuButtonPropertyEvent>(OnChangeMegaMenuButtonPropertyEvent);
		}

		private void OnChangeMegaMenuButtonPropertyEvent(ChangeMegaMenuButtonPropertyEvent obj)
		{
			if (obj.TargetButtonUniqueId == ButtonUniqueId)
			{
				// The tooltip is always replaced, including with null. The show-on-disabled flag
				// changes only when the event carries a value, so a null keeps the current
				// setting.
				ToolTip = obj.ToolTip;
				if (obj.ToolTipShowOnDisabled != null)
				{
					ToolTipShowOnDisabled = obj.ToolTipShowOnDisabled.Value;
				}
			}
		}

		/// <summary>
		/// Gets the command.
		/// </summary>
		/// <value>
		/// The command.
		/// </value>
		public CompositeCommand Command => ButtonHardCodedCollection.GetCommand(ButtonUniqueId);

		/// <summary>
		/// The command parameter.
		/// </summary>
		public object CommandParameter => ButtonHardCodedCollection.GetCommandParameter(ButtonUniqueId);

		/// <summary>
		/// Gets or sets the shortcut overlay.
		/// </summary>
		/// <value>
		/// The shortcut overlay.
		/// </value>
		public string ShortcutOverlay { get { return _shortcutOverlay; } set { _shortcutOverlay = value; RaisePropertyChanged(() => ShortcutOverlay); } }

		public string ToolTip
		{
			get
			{
				return _toolTip;
			}
			set
			{
				_toolTip = value;
				RaisePropertyChanged(() => ToolTip);
			}
		}

		public bool ToolTipShowOnDisabled
		{
			get
			{
				return _toolTipShowOnDisabled;
			}
			set
			{
				_toolTipShowOnDisabled = value;
				RaisePropertyChanged(() => ToolTipShowOnDisabled);
			}
		}
	}
}
