/*
 * Pairs a prescription summary with a callback that takes stop details. The DataContract alias
 * points to the prescription data contract namespace for both types.
 */
using System;
namespace Pharmacy.Presentation.Container.Event.Prescription.Argument
{
    using DataContract = Pharmacy.DataContract.Prescription;

    public class MouseOverPrescriptionArgument
    {
        public DataContract.PrescriptionServiceSummaryDataContract PrescriptionSummaryDataContract { get; set; }
        public Action<DataContract.GetPrescriptionListStopDetailsDataContract> StopDetailsCallback { get; set; }
    }
}
