/*
 * Drives an embedded browser page for capturing a patient's payment card. The show event for the
 * AddPatientPaymentCard popup type supplies a ManagePaymentCardRequest and a callback. LoadUrl
 * then starts a 30-second timer and sends the request to the patient controller. The reply comes
 * back as a ManagePaymentCardNotificationEvent matched by StorePaymentCardReference. It stops the
 * timer and stores the capture session id, then either points the WebView at the returned URL,
 * flags forbidden access, or ends the flow by passing the event's card to the callback. If the
 * timer runs out first, an offline message is shown and the caller gets a cancelled response.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Threading;
using EO.WebBrowser;
using Infrastructure.DataContract.ExternalSystem;
using Infrastructure.DataContract.ExternalSystem.Enum;
using Infrastructure.DataContract.Enum;
using Pharmacy.Presentation.Common;
using Pharmacy.Presentation.Container;
using Pharmacy.Presentation.Controller;
using Pharmacy.Presentation.Model;
using Pharmacy.Presentation.PrismEvent;
using Pharmacy.Presentation.ViewModel.Resources;
using WPFLocalizeExtension.Engine;
using Microsoft.Practices.Prism.Commands;
using Pharmacy.DataContract.Patient;

namespace Pharmacy.Presentation.ViewModel
{
	/// <summary>
	/// View model used for operations of adding or managing payment cards
	/// </summary>
	public class AddPatientPaymentCardViewModel : ContainerViewModel
	{
		#region Properties

		//DO NOT REMOVE LAZY INJECT
		private readonly Lazy<IPatientController> _patientControllerFactory;
		/// <summary>
		/// Resolved on first use, not at construction.
		/// </summary>
		protected IPatientController PatientController => _patientControllerFactory.Value;

		private ManagePaymentCardRequestDataContract _managePaymentCardRequest;
		private Action<SmartPopupResponse<PatientPaymentCardDataContract>> _responseCallback;

		/// <summary>
		/// Assigned from outside this class; while it is null, a Success URL cannot be shown and
		/// the flow ends instead.
		/// </summary>
		public WebView WebView { get; set; }

		private bool _isLoadingUrl;
		public bool IsLoadingUrl
		{
			get { return _isLoadingUrl; }
			set
			{
				_isLoadingUrl = value;
				RaisePropertyChanged(() => IsLoadingUrl);
				RaisePropertyChanged(() => IsBrowserVisible);
			}
		}

		private bool _forbiddenAccess;
		public bool ForbiddenAccess
		{
			get { return _forbiddenAccess; }
			set
			{
				_forbiddenAccess = value;
				RaisePropertyChanged(() => ForbiddenAccess);
				RaisePropertyChanged(() => IsBrowserVisible);
			}
		}
		/// <summary>
		/// The browser stays hidden while waiting for the URL and after a ForbiddenAccess reply.
		/// </summary>
		public bool IsBrowserVisible => !IsLoadingUrl && !ForbiddenAccess;

		#endregion

		#region Constructors

		public AddPatientPaymentCardViewModel(Func<IPatientController> patientControllerFactory) : base(typeof(AddPatientPaymentCardViewModel).Name)
		{
			_patientControllerFactory = new Lazy<IPatientController>(patientControllerFactory);
			EoWebBrowserExtension.InitializeEoBrowser();

			InitializeData();

			ClosePopupCommand = new DelegateCommand(ClosePopupCommandExecute);
			EventManager.Subscribe<ApplicationInactiveEvent>(e => ClosePopupCommandExecute());
			EventManager.Subscribe<ShowShellRibbonMenuSmartPopupEvent>(e =>
			{
				if (e.Show && e.SmartPopupType == ShellRibbonMenuSmartPopupType.AddPatientPaymentCard)
				{
					// Only this event type, carrying both the request and a callback, starts
					// loading; other show events leave the popup with no request.
					if (e is ShowShellRibbonMenuSmartPopupEventWithDataAndResponseCallback<ManagePaymentCardRequestDataContract, PatientPaymentCardDataContract> eventWithResponseCallback)
					{
						_managePaymentCardRequest = eventWithResponseCallback.AdditionalData;
						_responseCallback = eventWithResponseCallback.ResponseCallback;

						LoadUrl();
					}
				}
			});

			EventManager.Subscribe<ManagePaymentCardNotificationEvent>(OnManagePaymentCardNotificationEvent);
		}

		#endregion

		#region Commands

		public DelegateCommand ClosePopupCommand { get; private set; }
		private void ClosePopupCommandExecute()
		{
			if (_managePaymentCardRequest != null)
			{
				// The same request object, now holding any CaptureSessionId stored from a
				// notification, is resent with the cancel action.
				_managePaymentCardRequest.ManagePaymentCardAction = ManagePaymentCardAction.CancelCaptureCard;
				PatientController.ManagePaymentCard(_managePaymentCardRequest);
			}

			_responseCallback?.Invoke(SmartPopupResponseExtensions.CancelledResponse<PatientPaymentCardDataContract>());
			ClosePopup();
		}

		#endregion

		private void ClosePopup()
		{
			var arg = new ShowShellRibbonMenuSmartPopupEvent { Show = false, SmartPopupType = ShellRibbonMenuSmartPopupType.AddPatientPaymentCard };
			EventManager.Publish(arg);
			InitializeData();
		}

		private void LoadUrl()
		{
			if (_managePaymentCardRequest == null)
			{
				return;
			}

			// Hides the browser until a notification clears the flag.
			IsLoadingUrl = true;
			// The timer must start before the controller call; its token is assigned
			// synchronously, so a reply raised during the call finds a token to cancel.
			WaitForTaskCompletion();
			PatientController.ManagePaymentCard(_managePaymentCardRequest);
		}

		private CancellationTokenSource _operationCompletedWaiterToken;
		/// <summary>
		/// Runs synchronously up to the await, so the token field is set before this call returns.
		/// Cancellation makes Task.Delay throw, and the empty catch swallows that.
		/// </summary>
		private async void WaitForTaskCompletion()
		{
			try
			{
				_operationCompletedWaiterToken = new CancellationTokenSource();
				await Task.Delay(new TimeSpan(0, 0, 30), _operationCompletedWaiterToken.Token);
			}
			catch
			{
			}
			finally
			{
				// Runs after both a timeout and a cancellation; ShowAddCardNotAvailable tells them
				// apart by the token's state.
				Dispatcher.LaunchInUiThread(ShowAddCardNotAvailable, DispatcherPriority.Normal);
			}
		}

		private void ShowAddCardNotAvailable()
		{
			// A cancelled token means a reply arrived or the popup was reset; a null token means a
			// reset already happened.
			if (_operationCompletedWaiterToken == null || _operationCompletedWaiterToken.IsCancellationRequested)
			{
				return;
			}

			// With the request cleared, later notifications are ignored and closing skips the
			// cancel call.
			_managePaymentCardRequest = null;

			ShowShellRibbonMenuSmartPopupEvent args = new ShowShellRibbonMenuSmartPopupEventShowMessage
			{
				Show = true,
				SmartPopupType = ShellRibbonMenuSmartPopupType.ShowMessage,
				AdditionalData = new ShowMessageAdditionalData
				{
					Title = Resources.AddPatientPaymentCardViewModel.PharmacyLinkOfflineTitle,
					Content = Resources.AddPatientPaymentCardViewModel.PharmacyLinkOfflineContent,
					OkCommandVisible = true,
				},
				ResponseCallback = response =>
				{
					// Whatever the message's response, the flow ends as cancelled.
					IsLoadingUrl = false;
					_responseCallback?.Invoke(SmartPopupResponseExtensions.CancelledResponse<PatientPaymentCardDataContract>());
					ClosePopup();
				}
			};

			EventManager.Publish(args);
		}

		private void InitializeData()
		{
			_managePaymentCardRequest = null;
			_responseCallback = null;
			ForbiddenAccess = false;

			if (_operationCompletedWaiterToken != null)
			{
				// Cancelling makes a pending wait finish without showing the offline message.
				_operationCompletedWaiterToken.Cancel();
				_operationCompletedWaiterToken = null;
			}
		}

		private void OnManagePaymentCardNotificationEvent(ManagePaymentCardNotificationEvent managePaymentCardNotificationEvent)
		{
			Dispatcher.LaunchInUiThread(() =>
			{
				// Notifications for another card reference, or arriving after the request was
				// cleared, are ignored.
				if (managePaymentCardNotificationEvent != null && _managePaymentCardRequest != null && managePaymentCardNotificationEvent.StorePaymentCardReference == _managePaymentCardRequest.StorePaymentCardReference)
				{
					// Stops the 30-second wait, so the offline message is not shown.
					_operationCompletedWaiterToken.Cancel();
					_managePaymentCardRequest.CaptureSessionId = managePaymentCardNotificationEvent.CaptureSessionId;

					// A Success with an empty URL, or with no WebView yet, falls through to the
					// final branch and ends the flow.
					if (managePaymentCardNotificationEvent.Status == ManagePaymentCardNotificationStatus.Success && !string.IsNullOrEmpty(managePaymentCardNotificationEvent.Url) && WebView != null)
					{
						WebView.Url = managePaymentCardNotificationEvent.Url;
					}
					else if (managePaymentCardNotificationEvent.Status == ManagePaymentCardNotificationStatus.ForbiddenAccess)
					{
						ForbiddenAccess = true;
					}
					else
					{
						// Any status other than a usable Success URL or ForbiddenAccess ends the
						// flow, passing the event's card, possibly null, to the caller.
						_responseCallback?.Invoke(managePaymentCardNotificationEvent.PatientPaymentCard);
						ClosePopup();
					}

					// Runs after every matched notification, including the branch that closed the
					// popup.
					IsLoadingUrl = false;
				}
			});
		}
	}
}
