/*
 * Detail-field flags with resource text; each member is a single bit, from 1 to 524288.
 */
using Infrastructure.DataContract.Attributes;
using System;

namespace Infrastructure.DataContract.Enum
{
    [Flags]
    [EnumResource(typeof (Infrastructure.DataContract.Resources.Enum.TabStopField))]    
    public enum TabStopField
    {
        None = 0,
        DetailIdentificationProductSubstitution = 1,
        DetailIdentificationRxExpiryDate = 2,
        DetailIdentificationAttribute = 4,
        DetailIdentificationDUROptions = 8,
        DetailIdentificationTreatmentType = 16,
        DetailProductMedicationForm = 32,
        DetailProductMedicationStrength = 64,
        DetailProductMedicationLot = 128,
        DetailProductProductExpirationDate = 256,
        DetailQuantitiesQtyMaxIssuedByService = 512,        
        /// <summary>
        /// Values jump from 512 to 8192, leaving the bits 1024, 2048 and 4096 unused.
        /// </summary>
        DetailDosageIndication = 8192,
        DetailDosageShowScheduleCommand = 16384,        
        DetailDosageIsPrn = 32768,
        DetailPrescriberEstablishment = 65536,
        DetailPrescriberPriceCode = 131072,
        DetailPricingTotalCost = 262144,
        /// <summary>
        /// This member is the highest bit; all members combined give 1048575 minus the unused 7168,
        /// which is 1041407.
        /// </summary>
        DetailProductIsCompound = 524288
    }
}
