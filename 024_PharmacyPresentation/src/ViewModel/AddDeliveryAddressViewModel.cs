/*
 * Runs a popup that collects a delivery address and hands it back through a response callback,
 * which arrives with the show event for the AddDeliveryAddress popup type. Saving passes the bound
 * address to that callback. Cancelling, or the application going inactive, passes a cancelled
 * response instead. Either way the popup publishes a hide event and resets to an empty delivery
 * address with no callback, so a later close reports nothing.
 */
using System;
using Infrastructure.DataContract.Address;
using Infrastructure.DataContract.Enum;
using Pharmacy.Presentation.Container;
using Pharmacy.Presentation.Model;
using Pharmacy.Presentation.PrismEvent;
using Microsoft.Practices.Prism.Commands;

namespace Pharmacy.Presentation.ViewModel
{
	public class AddDeliveryAddressViewModel : PatientAddressViewModel
	{
		/// <summary>
		/// Set only by a matching show event; it is null before that and after every close, so the
		/// commands then just close the popup.
		/// </summary>
		private Action<SmartPopupResponse<AddressDataContract>> _responseCallback;
		
		public AddDeliveryAddressViewModel(Func<Controller.IPatientModuleController> patientController) : base(patientController)
		{
			SaveCommand = new DelegateCommand(SaveCommandExecute, SaveCommandCanExecute);
			CancelCommand = new DelegateCommand(CancelCommandExecute);
			InitializeData();

			// Going inactive counts as a cancel, so a waiting caller gets a cancelled response
			// rather than nothing.
			EventManager.Subscribe<ApplicationInactiveEvent>(e => CancelCommandExecute());
			
			EventManager.Subscribe<ShowShellRibbonMenuSmartPopupEvent>(e =>
			{
				if (e.Show && e.SmartPopupType == ShellRibbonMenuSmartPopupType.AddDeliveryAddress)
				{
					// A show event without a callback still opens the popup; save and cancel then
					// only close it.
					if (e is ShowShellRibbonMenuSmartPopupEventWithResponseCallback<AddressDataContract> eventWithResponseCallback)
					{
						_responseCallback = eventWithResponseCallback.ResponseCallback;
					}
				}
			});
		}

		#region Commands

		public DelegateCommand SaveCommand { get; private set; }
		private void SaveCommandExecute()
		{
			// A null Province leaves whatever Binding already holds untouched.
			if (Province != null)
			{
				Binding.Province = Province;
			}
			_responseCallback?.Invoke(Binding);
			ClosePopup();
		}
		private bool SaveCommandCanExecute()
		{
			return true;
		}
		
		public DelegateCommand CancelCommand { get; private set; }
		private void CancelCommandExecute()
		{
			_responseCallback?.Invoke(SmartPopupResponseExtensions.CancelledResponse<AddressDataContract>());
			ClosePopup();
		}
		
		private void ClosePopup()
		{
			var arg = new ShowShellRibbonMenuSmartPopupEvent { Show = false, SmartPopupType = ShellRibbonMenuSmartPopupType.AddDeliveryAddress };
			EventManager.Publish(arg);
			// The reset runs after the hide event, so the next opening starts from a blank
			// address.
			InitializeData();
		}
		
		
		#endregion

		#region private methods
		
		private void InitializeData()
		{
			_responseCallback = null;

			// Gives the base form a new empty address of type Delivery.
			SetPatientAddressData(new AddressDataContract { AddressType = AddressType.Delivery }, AddressType.Delivery);
		}

		#endregion

	}
}
