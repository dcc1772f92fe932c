/*
 * DUR result kinds as short values; Unknown, at 0, is the default.
 */
using System;
using System.Runtime.Serialization;
using System.ServiceModel;

namespace Pharmacy.DataContract.Prescription.Enum
{
    public enum DurResultType : short
    {
        Unknown,
        AllergyDrug,
        DrugDrug,
        DrugMedicalCondition
    }
}
