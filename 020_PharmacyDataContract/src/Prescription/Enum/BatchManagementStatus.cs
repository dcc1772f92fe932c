/*
 * Three batch states: Exclude 0, InBatchOnce 1 and InBatch 2.
 */
using System;
using System.Runtime.Serialization;
using System.ServiceModel;
using Infrastructure.DataContract.Attributes;
using Pharmacy.DataContract.Ressource.Prescription.Enum;

namespace Pharmacy.DataContract.Prescription.Enum
{
    /// <summary>
    /// Qualified so the name binds to the resource type, not this enum.
    /// </summary>
    [EnumResource(typeof(Ressource.Prescription.Enum.BatchManagementStatus))]
    public enum BatchManagementStatus
    {
        Exclude,
        InBatchOnce,
        InBatch
    }
}
