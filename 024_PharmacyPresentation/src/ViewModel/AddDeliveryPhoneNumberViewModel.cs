/*
 * Runs a popup that collects a delivery phone number and extension and returns them through a
 * response callback, which arrives with the show event for the AddDeliveryPhoneNumber popup type.
 * The result is a ContactInfoEntryDataContract marked as a Delivery phone. Save is enabled only
 * while the number is non-blank and passes PhoneNumberHelper.IsValid, and the number's setter
 * re-queries that state on each change. Cancel, or the application going inactive, sends a
 * cancelled response. Every close publishes a hide event, then clears both fields and the
 * callback.
 */
using System;
using Infrastructure.Common.Helpers;
using Pharmacy.DataContract.Common;
using Pharmacy.DataContract.Patient;
using Infrastructure.DataContract.Enum;
using Pharmacy.Presentation.Container;
using Pharmacy.Presentation.Model;
using Pharmacy.Presentation.PrismEvent;
using Microsoft.Practices.Prism.Commands;

namespace Pharmacy.Presentation.ViewModel
{
	public class AddDeliveryPhoneNumberViewModel : ContainerViewModel
	{
		/// <summary>
		/// Null until a matching show event supplies it and again after each close, so commands
		/// then only close the popup.
		/// </summary>
		private Action<SmartPopupResponse<ContactInfoEntryDataContract>> _responseCallback;
		
		public AddDeliveryPhoneNumberViewModel() : base(typeof(AddDeliveryPhoneNumberViewModel).Name)
		{
			SaveCommand = new DelegateCommand(SaveCommandExecute, SaveCommandCanExecute);
			CancelCommand = new DelegateCommand(CancelCommandExecute);
			// Must come after the commands are created, because setting DeliveryPhoneNumber calls
			// SaveCommand.RaiseCanExecuteChanged, which would fail on a null command.
			InitializeData();

			EventManager.Subscribe<ApplicationInactiveEvent>(e => CancelCommandExecute());

			EventManager.Subscribe<ShowShellRibbonMenuSmartPopupEvent>(e =>
			{
				if (e.Show && e.SmartPopupType == ShellRibbonMenuSmartPopupType.AddDeliveryPhoneNumber)
				{
					if (e is ShowShellRibbonMenuSmartPopupEventWithResponseCallback<ContactInfoEntryDataContract> eventWithResponseCallback)
					{
						_responseCallback = eventWithResponseCallback.ResponseCallback;
					}
				}
			});

		}
		#region Properties
		private string _deliveryPhoneNumber;
		public string DeliveryPhoneNumber
		{
			get { return _deliveryPhoneNumber; }
			set
			{
				_deliveryPhoneNumber = value;
				RaisePropertyChanged(() => DeliveryPhoneNumber);
				// Save depends only on the number, so only this setter refreshes it; the extension
				// setter does not.
				SaveCommand.RaiseCanExecuteChanged();
			}
		}

		private string _deliveryPhoneExtension;
		public string DeliveryPhoneExtension
		{
			get { return _deliveryPhoneExtension; }
			set
			{
				_deliveryPhoneExtension = value;
				RaisePropertyChanged(() => DeliveryPhoneExtension);
			}
		}

		#endregion

		#region Commands
		public DelegateCommand SaveCommand { get; private set; }
		private void SaveCommandExecute()
		{
			// The extension is sent exactly as entered and may be an empty string.
			_responseCallback?.Invoke(new ContactInfoEntryDataContract { TypeValue = DeliveryPhoneNumber, PhoneExtension = DeliveryPhoneExtension, TypePhone = TypePhoneContactInfo.Delivery });
			ClosePopup();
		}
		private bool SaveCommandCanExecute()
		{
			// The blank check runs first, and && short-circuits, so the validator never receives
			// null or whitespace.
			return !string.IsNullOrWhiteSpace(DeliveryPhoneNumber) && PhoneNumberHelper.IsValid(DeliveryPhoneNumber);
		}

		public DelegateCommand CancelCommand { get; private set; }
		private void CancelCommandExecute()
		{
			_responseCallback?.Invoke(SmartPopupResponseExtensions.CancelledResponse<ContactInfoEntryDataContract>());
			ClosePopup();
		}
		#endregion

		private void ClosePopup()
		{
			var arg = new ShowShellRibbonMenuSmartPopupEvent { Show = false, SmartPopupType = ShellRibbonMenuSmartPopupType.AddDeliveryPhoneNumber };
			EventManager.Publish(arg);
			InitializeData();
		}

		#region private methods
		private void InitializeData()
		{
			_responseCallback = null;
			// Going through the setter also refreshes Save, which ends up disabled because the
			// number is now empty.
			DeliveryPhoneNumber = string.Empty;
			DeliveryPhoneExtension = string.Empty;
		}

		#endregion

	}
}
