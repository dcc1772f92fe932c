/*
 * Declares a worker that runs a Dur request from Start and reports completion through an event.
 */
using System;
using Pharmacy.Presentation.Module.Prescription.ViewModels;

namespace Pharmacy.Presentation.Module.Prescription.Interface
{
    public interface IDurAsyncWorker
    {
        event EventHandler<DurProcessCompletedEventArgs> DurProcessCompleted;

        void Start(IDurRequestParameters request);
        void Stop();
    }
}
