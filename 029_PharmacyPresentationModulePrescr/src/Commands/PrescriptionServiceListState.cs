/*
 * A mutable bag of counts, flags and one RxNumber and status that together describe what is
 * checked and selected in a prescription service list, with separate entries for DIS, patient
 * portal, refill and renewal items. It has no behaviour of its own, so each field keeps whatever
 * value its writer last set.
 */
using System;
using Pharmacy.DataContract.Prescription.Enum;

namespace Pharmacy.Presentation.Module.Prescription.Commands
{
    public class PrescriptionServiceListState
    {
        public int Checked { get; set; }
        public int Selected { get; set; }
        public String DisOnlySelectedRxNumber { get; set; }
        public DisPrescriptionActionStatus DisOnlySelectedStatus { get; set; }
        public bool DisOnlyChecked { get; set; }
        public bool ContainsDisChecked { get; set; }
        public int PatientPortalChecked { get; set; }
        public bool PatientPortalSelected { get; set; }
        public int HasOrderRefillChecked { get; set; }
        public bool HasOrderRefillSelected { get; set; }
        public int HasOrderRenewalChecked { get; set; }
        public bool HasOrderRenewalSelected { get; set; }
    }
}
