/*
 * Orders PrescriptionServiceDataContract items for List.Sort and similar callers by working out
 * each side's effective service date and passing it, with the TxNumber, prescription unique id,
 * written date and IsDis, to ComparePrescriptionServiceSummary. DeferredFirst is passed on and,
 * across prescriptions, puts undated services first, while DontUseTransferDate turns off the
 * transfer-date substitution.
 */
using System;
using System.Collections.Generic;

namespace Pharmacy.DataContract.Prescription.Comparer
{
    public class PrescriptionServiceComparer : PrescriptionComparer, IComparer<PrescriptionServiceDataContract>
    {
        public bool DeferredFirst { get; set; }

        public bool DontUseTransferDate { get; set; }

        public virtual int Compare(PrescriptionServiceDataContract x, PrescriptionServiceDataContract y)
        {
            return this.ComparePrescriptionService(x, y);
        }

        public int ComparePrescriptionService(PrescriptionServiceDataContract x, PrescriptionServiceDataContract y)
        {
            DateTime? xServiceDate;
            DateTime? yServiceDate;
            if (this.DontUseTransferDate)
            {
                xServiceDate = x.PrescriptionServiceSpecific.ServiceDate;
                yServiceDate = y.PrescriptionServiceSpecific.ServiceDate;
            }
            else
            {
                var xTransferActive = x.GetTransferActive();
                var yTransferActive = y.GetTransferActive();

                // When GetTransferActive returns a transfer and the service has no date or the
                // transfer date is on or after it, the transfer date is used instead; a service
                // dated day 3 with a transfer on day 5 uses day 5, while a transfer on day 1 keeps
                // day 3.
                xServiceDate = xTransferActive != null && (!x.PrescriptionServiceSpecific.ServiceDate.HasValue || xTransferActive.TransferDate >= x.PrescriptionServiceSpecific.ServiceDate) ? (DateTime?)xTransferActive.TransferDate : x.PrescriptionServiceSpecific.ServiceDate;
                yServiceDate = yTransferActive != null && (!y.PrescriptionServiceSpecific.ServiceDate.HasValue || yTransferActive.TransferDate >= y.PrescriptionServiceSpecific.ServiceDate) ? (DateTime?)yTransferActive.TransferDate : y.PrescriptionServiceSpecific.ServiceDate;
            }

            return PrescriptionComparer.ComparePrescriptionServiceSummary(x.PrescriptionServiceSpecific.TxNumber, y.PrescriptionServiceSpecific.TxNumber,
                x.PrescriptionSpecific.UniqueId, y.PrescriptionSpecific.UniqueId,
                xServiceDate, yServiceDate, x.PrescriptionSpecific.WrittenDate, y.PrescriptionSpecific.WrittenDate, 
                x.PrescriptionSpecific.IsDis, y.PrescriptionSpecific.IsDis, DeferredFirst);
        }
    }
}
