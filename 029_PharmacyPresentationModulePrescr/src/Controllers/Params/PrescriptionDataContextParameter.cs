/*
 * Immutable input for loading a prescription data context. The values are set once in the
 * constructor and passed unchanged to the read contract. The two transfer ids are optional, and
 * ForceReloadTransfers is a flag the controller forwards as it is.
 */
using System;
namespace Pharmacy.Presentation.Module.Prescription.Controllers.Params
{
    public class PrescriptionDataContextParameter
    {
        public PrescriptionDataContextParameter(Guid prescriptionServiceUniqueId, Guid? tranferServiceUniqueId, Guid? transferInUniqueId, bool forceReloadTransfers) {
            this.PrescriptionServiceUniqueId = prescriptionServiceUniqueId;
            this.TransferServiceUniqueId = tranferServiceUniqueId;
            this.TransferInUniqueId = transferInUniqueId;
            this.ForceReloadTransfers = forceReloadTransfers;
        }

        public Guid PrescriptionServiceUniqueId { get; private set; }
        public Guid? TransferServiceUniqueId { get; private set; }
        public Guid? TransferInUniqueId { get; private set; }
        public bool ForceReloadTransfers { get; private set; }
    }
}
