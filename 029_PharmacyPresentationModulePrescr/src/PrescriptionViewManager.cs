/*
 * Turns two event-bus events into modal windows. The constructor subscribes both handlers, so the
 * manager reacts to these events only through the event manager it is given. Communication
 * previews are delivered on the UI thread, while DUR window requests are subscribed with no thread
 * option. Each handler picks a view from the event's payload and passes that payload to the view's
 * constructor through a Unity DependencyOverride. The modal window service is resolved from the
 * service locator at call time rather than injected.
 */
using System;
using Infrastructure.WPF.PrismEvent;
using Microsoft.Practices.Prism.Events;
using CommonServiceLocator;
using Unity;
using Unity.Resolution;
using Pharmacy.Presentation.Module.Prescription.ViewModels;
using Pharmacy.Presentation.PrismEvent;
using Pharmacy.Presentation.ViewModel.Interface;

namespace Pharmacy.Presentation.Module.Prescription
{
    public sealed class PrescriptionViewManager
    {
        /// <summary>
        /// Holds the parameters built by the latest ShowDurWindow call; it is reset at the start of
        /// each call, so an earlier operation's parameters never reach a new window.
        /// </summary>
        private IDurRequestParameters _durRequestParameters;
        private readonly IEventManager _eventManager;
        public PrescriptionViewManager(IEventManager eventManager)
        {
            _eventManager = eventManager;
            _eventManager.Subscribe<ShowDurWindowEvent>(ShowDurWindow);
            // Preview handling opens windows, so it is asked to run on the UI thread.
            _eventManager.Subscribe<CommunicationPreviewEvent>(CommunicationPreview,ThreadOption.UIThread);
        }

        /// <summary>
        /// Shows the request or response preview that matches the preview type, then runs the
        /// event's completion callback unless the application is inactive. A missing payload for
        /// the chosen type skips the window, and an unknown type shows nothing, but the callback
        /// still runs in both cases.
        /// </summary>
        private void CommunicationPreview(CommunicationPreviewEvent e)
        {
            if (e == null)
            {
                return;
            }
            if (e.CommunicationPreviewEventDataContract != null)
            {
                switch (e.CommunicationPreviewEventDataContract.CommunicationPreviewType)
                {
                    case Infrastructure.DataContract.Enum.CommunicationPreviewType.ClaimRequest:
                        if (e.CommunicationPreviewEventDataContract.ClaimMessageDataContract != null)
                        {
                            ServiceLocator.Current.GetInstance<IModalWindow>().ShowModalWindow<Views.CommunicationPreviewRequestView>(new DependencyOverride<Pharmacy.DataContract.Claim.ClaimMessageDataContract>(e.CommunicationPreviewEventDataContract.ClaimMessageDataContract));
                        }
                        break;
                    case Infrastructure.DataContract.Enum.CommunicationPreviewType.ClaimResponse:
                        if (e.CommunicationPreviewEventDataContract.ClaimResponseDataContract != null)
                        {
                            ServiceLocator.Current.GetInstance<IModalWindow>().ShowModalWindow<Views.CommunicationPreviewResponseView>(new DependencyOverride<Pharmacy.DataContract.Claim.ClaimResponseDataContract>(e.CommunicationPreviewEventDataContract.ClaimResponseDataContract));
                        }
                        break;
                    default:
                        break;
                }
            }
            // Checked after any window has been shown: while the application is inactive the
            // callback is dropped, so the sender is not told that the preview finished.
            if (ServiceLocator.Current.GetInstance<Pharmacy.Presentation.Context.IApplicationContext>().IsApplicationInactive)
            {
                return;
            }
            if (e.CallBackCompleted != null)
            {
                e.CallBackCompleted();
            }
        }

        /// <summary>
        /// Copies the fields of the concrete DUR operation into the matching request-parameter
        /// type, then opens DurResultView with them injected as IDurRequestParameters. The type
        /// tests run in the order complete, partial, custom; any other operation type, including a
        /// null operation, throws before a window opens.
        /// </summary>
        internal void ShowDurWindow(ShowDurWindowEvent e)
        {
            _durRequestParameters = null;
            if (e.DurOperationStarted is CompleteDurOperation)
            {
                _durRequestParameters = new Pharmacy.Presentation.Module.Prescription.ViewModels.CompleteDurRequestParameters
                {
                    PatientUniqueId = ((CompleteDurOperation)e.DurOperationStarted).PatientUniqueId,
                    WithEhr = ((CompleteDurOperation)e.DurOperationStarted).WithEhr
                };
            }
            else if (e.DurOperationStarted is PartialDurOperation)
            {
                // Every field is copied one to one, so a property added to PartialDurOperation
                // reaches the result view only if it is also copied here.
                _durRequestParameters = new Pharmacy.Presentation.Module.Prescription.ViewModels.PartialDurRequestParameters
                {
                    WorkflowDataContext = ((PartialDurOperation)e.DurOperationStarted).WorkflowDataContext,
                    AlertId = ((PartialDurOperation)e.DurOperationStarted).AlertId,
                    PrescriptionServiceDataContract = ((PartialDurOperation)e.DurOperationStarted).PrescriptionServiceDataContract,
                    ForceAnalysis = ((PartialDurOperation)e.DurOperationStarted).ForceAnalysis,
                    AcceptCommand = ((PartialDurOperation)e.DurOperationStarted).AcceptCommand,
                    WithEhr = ((PartialDurOperation)e.DurOperationStarted).WithEhr,
                    Severity = ((PartialDurOperation)e.DurOperationStarted).Severity
                };
            }
            else if (e.DurOperationStarted is CustomDurOperation)
            {
                _durRequestParameters = new Pharmacy.Presentation.Module.Prescription.ViewModels.CustomDurRequestParameters
                {
                    DURRequest = ((CustomDurOperation)e.DurOperationStarted).DURRequest
                };
            }
            else
            {
                throw new ArgumentException("DUR operation is invalid.");
            }
            // Reached only after one of the three branches has set the field, so the override
            // never injects null.
            ServiceLocator.Current.GetInstance<IModalWindow>().ShowModalWindow<Views.DurResultView>(new DependencyOverride<IDurRequestParameters>(_durRequestParameters));
        }
    }
}
