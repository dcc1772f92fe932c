/*
 * Two object kinds as short values: Prescription 0 and OutputDetail 1.
 */
using System;
using System.Runtime.Serialization;
using System.ServiceModel;

namespace Pharmacy.DataContract.Prescription.Enum
{
    public enum HoaCalendarObjectType : short
    {
        Prescription,
        OutputDetail
    }
}
