/*
 * Pairs a prescription summary with a callback that takes a HOA calendar result; the callback is
 * null unless set.
 */
using Pharmacy.DataContract.Prescription;
using System;

namespace Pharmacy.Presentation.Container.Event.Prescription.Argument
{
    public class MouseOverHoaArgument
    {
        public PrescriptionServiceSummaryDataContract PrescriptionSummaryDataContract { get; set; }
        public Action<GetHoaCalendarResultDataContract> HoaCallback { get; set; }
    }
}
