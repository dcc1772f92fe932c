/*
 * Shows a price-entry popup on request and returns the entered total through a callback carried by
 * the show event. A PrescriptionEnterPrice show event with a decimal? callback stores that
 * callback and clears the amount. OK passes the amount back, while Cancel or the application going
 * inactive passes a cancelled response. Both then hide the popup and drop the callback.
 */
using System;
using Infrastructure.DataContract.Enum;
using Microsoft.Practices.Prism.Commands;
using Pharmacy.Presentation.Composite;
using Pharmacy.Presentation.Model;
using Pharmacy.Presentation.PrismEvent;

namespace Pharmacy.Presentation.Module.Prescription.ViewModels
{
	public class PrescriptionEnterPriceViewModel : CompositeViewModel
	{
		private Action<SmartPopupResponse<decimal?>> _responseCallback;

		private decimal? _totalCostNullable;

		public string ShellSmartPopupRegion => "PrescriptionEnterPriceRegion";

		public DelegateCommand OkCommand { get; private set; }

		public DelegateCommand CancelCommand { get; private set; }

		public PrescriptionEnterPriceViewModel()
			: base(typeof(PrescriptionEnterPriceViewModel).Name)
		{
			OkCommand = new DelegateCommand(OkCommandExecute, OkCommandCanExecute);
			CancelCommand = new DelegateCommand(CancelCommandExecute, CancelCommandCanExecute);
			EventManager.Subscribe<ApplicationInactiveEvent>(delegate
			{
				CancelCommandExecute();
			});
			EventManager.Subscribe(delegate(ShowShellRibbonMenuSmartPopupEvent e)
			{
				// Hide events, other popup types, and show events without a decimal? callback are
				// ignored, so any earlier callback stays in place.
				if (e.Show && e.SmartPopupType == ShellRibbonMenuSmartPopupType.PrescriptionEnterPrice && e is ShowShellRibbonMenuSmartPopupEventWithResponseCallback<decimal?> showShellRibbonMenuSmartPopupEventWithResponseCallback)
				{
					_responseCallback = showShellRibbonMenuSmartPopupEventWithResponseCallback.ResponseCallback;
					TotalCostNullable = null;
				}
			});
		}

		private void ClosePopup()
		{
			EventManager.Publish(new ShowShellRibbonMenuSmartPopupEvent
			{
				Show = false,
				SmartPopupType = ShellRibbonMenuSmartPopupType.PrescriptionEnterPrice
			});
			// Clearing the callback means a later OK or Cancel, such as an inactive event after
			// closing, invokes nothing.
			_responseCallback = null;
		}

		[ValidationErrorHandling]
		protected virtual void OkCommandExecute()
		{
			// OkCommandCanExecute only allows the command when a value is present and nonzero, so
			// .Value has a value when this runs through the command.
			_responseCallback?.Invoke(TotalCostNullable.Value);
			ClosePopup();
		}

		private bool OkCommandCanExecute()
		{
			if (TotalCostNullable.HasValue)
			{
				// Zero counts as no price: both 0 and null keep OK disabled, while 12.50 enables
				// it.
				return TotalCostNullable.GetValueOrDefault() != 0m;
			}
			return false;
		}

		[ValidationErrorHandling]
		protected virtual void CancelCommandExecute()
		{
			_responseCallback?.Invoke(new SmartPopupResponse<decimal?>(null)
			{
				IsCancelled = true
			});
			ClosePopup();
		}

		private bool CancelCommandCanExecute()
		{
			return true;
		}

		public decimal? TotalCostNullable
		{
			get
			{
				return _totalCostNullable;
			}
			set
			{
				// The OK command is re-queried only when the value actually changes.
				if (!(_totalCostNullable == value))
				{
					_totalCostNullable = value;
					RaisePropertyChanged(() => TotalCostNullable);
					OkCommand.RaiseCanExecuteChanged();
				}
			}
		}
	}
}
