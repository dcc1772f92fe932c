/*
 * Links a prescription id to a merged patient id. Clone returns a copy holding Id and both ids,
 * leaving other inherited members, such as UniqueId, at their defaults.
 */
using System;
using Infrastructure.DataContract;

namespace Pharmacy.DataContract.Prescription
{
    public class MergedPrescriptionDataContract : DataContractBase, ICloneable
    {
        public long MergedPatientId { get; set; }

        public long PrescriptionId { get; set; }

        public object Clone()
        {
            return new MergedPrescriptionDataContract
                       {
                           Id = Id,
                           MergedPatientId = MergedPatientId,
                           PrescriptionId = PrescriptionId
                       };
        }
    }
}
