/*
 * Backs a yes/no confirmation shown in a SmartPopup. SetParameter supplies the message, the popup
 * and a callback. YesCommand and NoCommand both close the popup first and then pass true or false
 * to the callback. The button captions start from resource strings and can be replaced through
 * their properties.
 */
using System;
using System.Windows.Input;
using Infrastructure.WPF.PrismEvent;
using Infrastructure.WPF.SmartPopupControl;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.ViewModel;
using CommonServiceLocator;

namespace Infrastructure.WPF.ConfirmationButton
{
	public class ConfirmationButtonViewModel : NotificationObject
	{
		private IEventAggregator _eventAggregator;

		private string _messageText;

		private string _okButtonText;

		private string _cancelButtonText;

		public SmartPopup SmartPopup { get; set; }

		public Action<bool> ActionToDo { get; set; }

		public ICommand NoCommand { get; set; }

		public ICommand YesCommand { get; set; }

		public string MessageText
		{
			get
			{
				return _messageText;
			}
			set
			{
				_messageText = value;
				RaisePropertyChanged(() => MessageText);
			}
		}

		public string OkButtonText
		{
			get
			{
				return _okButtonText;
			}
			set
			{
				_okButtonText = value;
				RaisePropertyChanged(() => OkButtonText);
			}
		}

		public string CancelButtonText
		{
			get
			{
				return _cancelButtonText;
			}
			set
			{
				_cancelButtonText = value;
				RaisePropertyChanged(() => CancelButtonText);
			}
		}

		public ConfirmationButtonViewModel()
		{
			NoCommand = new DelegateCommand(NoCommandExecute);
			YesCommand = new DelegateCommand(YesCommandExecute);
			// The backing fields are set directly, so no change notification is raised for the
			// initial captions.
			_okButtonText = Resources.ConfirmationButtonView.YesButton_Text;
			_cancelButtonText = Resources.ConfirmationButtonView.NoButton_Text;
			_eventAggregator = ServiceLocator.Current.GetInstance<IEventAggregator>();
			// Every WpfApplicationInactiveEvent published on the shared aggregator is answered as
			// No: the popup closes and the callback gets false. Each instance subscribes in its
			// constructor.
			_eventAggregator.GetEvent<WpfApplicationInactiveEvent>().Subscribe(delegate
			{
				NoCommandExecute();
			});
		}

		public void SetParameter(string messageText, SmartPopup smartPopup, Action<bool> actionToDo)
		{
			MessageText = messageText;
			ActionToDo = actionToDo;
			SmartPopup = smartPopup;
		}

		private void CommandExecute(bool value)
		{
			// Either part may be missing: with no popup only the callback runs, and with no
			// callback only the popup closes.
			if (SmartPopup != null)
			{
				SmartPopup.IsOpen = false;
			}
			if (ActionToDo != null)
			{
				ActionToDo(value);
			}
		}

		private void NoCommandExecute()
		{
			CommandExecute(value: false);
		}

		private void YesCommandExecute()
		{
			CommandExecute(value: true);
		}
	}
}
