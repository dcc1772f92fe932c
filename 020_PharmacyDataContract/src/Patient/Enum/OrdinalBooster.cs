/*
 * Zero-based booster order: First is 0, Second 1 and Third 2.
 */
using Infrastructure.Common;
using Infrastructure.DataContract.Attributes;
using Pharmacy.DataContract.Ressource.Patient.Enum;
using System;

namespace Pharmacy.DataContract.Patient.Enum
{
    public enum OrdinalBooster
    {
        First = 0,
        Second = 1,
        Third = 2
    }
}
