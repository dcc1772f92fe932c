/*
 * Runs a drug utilization review through a lazily created controller and reports the outcome as a
 * DurProcessCompleted event. Start hands the request to RequestDrugUtilizationReview, which first
 * aligns the thread's culture with the application's active culture and then picks a partial,
 * complete or custom request by the parameters' runtime type. Each controller reply passes through
 * RequestDurCallback, which keeps the payload as HTML only when it contains an html tag. Start's
 * callback then turns the reply into event arguments. Stop cancels through the same controller
 * instance that carries the requests.
 */
using System;
using Pharmacy.Presentation.Context;
using Pharmacy.Presentation.Module.Prescription.Controllers.Interfaces;
using Pharmacy.Presentation.Module.Prescription.Interface;
using CommonServiceLocator;
using System.Threading;
using Infrastructure.Common.Helpers;
using Infrastructure.DataContract.Workflow;
using Pharmacy.DataContract.DUR;
using Pharmacy.DataContract.Prescription;

namespace Pharmacy.Presentation.Module.Prescription.ViewModels
{ 
    public class DurAsyncWorker: IDurAsyncWorker
    {
        /// <summary>
        /// Lazy runs the factory only on first use of Controller, so requests and Stop all share
        /// one controller instance and Cancel reaches the one doing the work.
        /// </summary>
        private readonly Lazy<IDurController> _controller;
        public event EventHandler<DurProcessCompletedEventArgs> DurProcessCompleted;

        private IDurController Controller
        {
            get { return _controller.Value; }
        }

        public DurAsyncWorker(Func<IDurController> controller)
        {
            _controller = new Lazy<IDurController>(controller);
        }

        public void Start(IDurRequestParameters request)
        {
            // Subscribers are checked when the controller replies, not when Start is called; with
            // no subscriber at that moment the result is dropped.
            RequestDrugUtilizationReview(request, (htmlSource, durDataContract, returnCode) =>
            {
                if (DurProcessCompleted != null)
                {
                    DurProcessCompleted(this, new DurProcessCompletedEventArgs
                    {
                        HtmlSource = htmlSource,
                        AnalysisInput = durDataContract.AnalysisInput,
                        IsDurOffline = durDataContract.IsDurOffline,
                        IsPartialDurRequested = durDataContract.IsPartialDurRequested,
                        ReturnCode = returnCode,
                        DURAlerts = durDataContract.DURAlerts
                    });
                }
            });
        }

        public void Stop()
        {
            // If no request has been made yet, this call runs the controller factory before
            // cancelling.
            Controller.Cancel();
        }

        public void RequestDrugUtilizationReview(IDurRequestParameters request, Action<string, DURDataContract, DURReturnCode> callback) {
            var applicationContext = ServiceLocator.Current.GetInstance<IApplicationContext>();
            string cultureName = applicationContext.ActiveCultureName;

            // Names are compared case-insensitively, so a thread on "en-us" with an active culture
            // of "en-US" is left unchanged; only a real mismatch replaces the thread's culture
            // before the controller is called on this thread.
            if (!Thread.CurrentThread.CurrentCulture.Name.Equals(cultureName, StringComparison.InvariantCultureIgnoreCase))
            {
                Thread.CurrentThread.CurrentCulture = LanguageHelper.ConvertToCultureInfo(cultureName);
            }
            if (!Thread.CurrentThread.CurrentUICulture.Name.Equals(cultureName, StringComparison.InvariantCultureIgnoreCase))
            {
                Thread.CurrentThread.CurrentUICulture = LanguageHelper.ConvertToCultureInfo(cultureName);
            }

            // Types are tried in order partial, complete, custom, and the returns stop at the
            // first match; a request of any other type is ignored, the callback never runs and no
            // event is raised.
            var partialDurRequestParameters = request as PartialDurRequestParameters;
            if (partialDurRequestParameters != null)
            {
                RequestPartialDur(partialDurRequestParameters, callback);
                return;
            }

            var completeDurRequestParameters = request as CompleteDurRequestParameters;
            if (completeDurRequestParameters != null)
            {
                RequestCompleteDur(completeDurRequestParameters, callback);
                return;
            }

            var customDurRequestParameters = request as CustomDurRequestParameters;
            if (customDurRequestParameters != null)
            {
                RequestCustomDur(customDurRequestParameters, callback);
            }
        }

        private static void RequestDurCallback(DURDataContract dataContract, Action<string, DURDataContract, DURReturnCode> callback)
        {
            string htmlSource = null;
            // Example: a payload of "<HTML><body>…" gives that payload as htmlSource, while "No
            // alerts" gives null; the contract and its return code are passed on either way.
            if (!string.IsNullOrEmpty(dataContract.HtmlPayload) && ResponseIsHtml(dataContract.HtmlPayload))
            {
                htmlSource = dataContract.HtmlPayload;
            }
            callback(htmlSource, dataContract, dataContract.ReturnCode);
        }

        private void RequestPartialDur(PartialDurRequestParameters request, Action<string, DURDataContract, DURReturnCode> callback) {
            var prescriptionServiceDataContract = request.PrescriptionServiceDataContract;
            // A contract supplied directly wins; otherwise it is read from the workflow's request
            // data under a key chosen by workflow type, and any other workflow type leaves
            // requestDataObject null.
            if (prescriptionServiceDataContract == null && request.WorkflowDataContext != null)
            {
                object requestDataObject = null;

                switch (request.WorkflowDataContext.WorkflowType)
                {
                    case WorkflowType.CreatePrescription:
                    case WorkflowType.ImportExternalPrescription:
                        request.WorkflowDataContext.TryGetRequestData("Prescription.CreatePrescription.PrescriptionServiceDataContract", out requestDataObject);
                        break;
                    case WorkflowType.RefillPrescription:
                    case WorkflowType.ManualRefillPrescription:
                        request.WorkflowDataContext.TryGetRequestData("Prescription.RefillPrescription.SourcePrescriptionServiceDataContract", out requestDataObject);
                        break;
                    case WorkflowType.EditPrescription:
                        request.WorkflowDataContext.TryGetRequestData("Prescription.UpdatePrescriptionService.PrescriptionServiceDataContract", out requestDataObject);
                        break;
                }

                // The stored value may be a working wrapper or a bare contract; the wrapper is
                // unwrapped, and any other type becomes null through the as cast.
                prescriptionServiceDataContract = requestDataObject is WorkingWorkflowDataContract<PrescriptionServiceDataContract>
                                                      ? (requestDataObject as WorkingWorkflowDataContract<PrescriptionServiceDataContract>).DataContract
                                                      : (requestDataObject as PrescriptionServiceDataContract);
            }

            // When no contract was found, nothing is sent, so the callback and the event never
            // happen.
            if (prescriptionServiceDataContract != null)
            {
                var partialDurReqDC = new PartialDURRequestDataContract
                {
                    PrescriptionServiceDataContract = prescriptionServiceDataContract,
                    ForceAnalysis = request.ForceAnalysis,
                    WithEhr = request.WithEhr
                };
                Controller.RequestPartialDrugUtilizationReview(partialDurReqDC,
                                                                        dataContract =>
                                                                            RequestDurCallback(dataContract, callback));
            }
        }

        private void RequestCompleteDur(CompleteDurRequestParameters request, Action<string, DURDataContract, DURReturnCode> callback) {
            // Without a patient id the request is silently dropped and no completion event
            // follows.
            if (request.PatientUniqueId == null)
            {
                return;
            }

            var completeDur = new CompleteDURRequestDataContract
            {
                PatientUniqueId = request.PatientUniqueId.Value,
                WithEhr = request.WithEhr
            };

            Controller.RequestCompleteDrugUtilizationReview(completeDur,
                                                                      dataContract =>
                                                                          RequestDurCallback(dataContract, callback));
        }

        private void RequestCustomDur(CustomDurRequestParameters request, Action<string, DURDataContract, DURReturnCode> callback) {
            var dataContract = request.DURRequest;
            // The custom request is passed to the controller as supplied, with no checks or
            // lookups.
            Controller.RequestCustomDrugUtilizationReview(dataContract,
                                                                    p => RequestDurCallback(p, callback));
        }

        private static bool ResponseIsHtml(string displayString)
        {
            // Lowercasing before the ordinal search makes the match case-insensitive; only the
            // exact text "<html>" counts, so a tag with attributes such as <html lang="en"> does
            // not match.
            return displayString.ToLower().IndexOf("<html>", StringComparison.Ordinal) > -1;
        }
    }
}
