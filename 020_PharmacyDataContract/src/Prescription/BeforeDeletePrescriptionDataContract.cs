/*
 * Pairs a prescription service with a flag saying whether the last service must also be deleted;
 * it carries data and has no logic.
 */
using System.Runtime.Serialization;
using Infrastructure.DataContract;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Validator;

namespace Pharmacy.DataContract.Prescription
{
    public class BeforeDeletePrescriptionDataContract
    {
        #region Members

        public bool MustDeleteLastService { get; set; }

        public PrescriptionServiceDataContract PrescriptionService { get; set; }

        #endregion
    }
}
