/*
 * Compares patient payment cards by LinkGuid only. A card with an empty GUID never equals
 * anything, not even itself. Every hash code is zero, so hashing collections fall back to Equals
 * for every pair.
 */
using System;
using System.Collections.Generic;
using Pharmacy.DataContract.Patient;

namespace Pharmacy.Presentation.ViewModel;

internal class PatientPaymentCardComparer : IEqualityComparer<PatientPaymentCardDataContract>
{
    public bool Equals(PatientPaymentCardDataContract x, PatientPaymentCardDataContract y)
    {
        if (x.LinkGuid == Guid.Empty || y.LinkGuid == Guid.Empty)
        {
            return false;
        }

        return x.LinkGuid.Equals(y.LinkGuid);
    }

    public int GetHashCode(PatientPaymentCardDataContract obj)
    {
        return 0;
    }
}
