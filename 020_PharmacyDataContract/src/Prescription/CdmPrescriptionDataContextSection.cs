/*
 * Bit flags choosing which prescription data context sections to include.
 */
using System;

namespace Pharmacy.DataContract.Prescription
{
    [Flags]
    public enum CdmPrescriptionDataContextSection
    {
        None = 0,
        HealthProfessional = 1,
        Product = 2,
        AdministrationRoute = 4,
        Insurance = 8,
        PrescriptionSupplier = 16,
        /// <summary>
        /// All is 31, with each single bit set.
        /// </summary>
        All = HealthProfessional | Product | AdministrationRoute | Insurance | PrescriptionSupplier
    }
}
