/*
 * Reports whether a medical condition has reached its end date, comparing calendar dates in local
 * time.
 */
using Infrastructure.DataContract.Common;
using System;

namespace Pharmacy.DataContract.Patient
{
    public static class MedicalConditionDataContractExtensions
    {
        public static bool IsExpired(this MedicalConditionDataContract medicalCondition)
        {
            if (medicalCondition != null
                && medicalCondition.Status != ClinicalInformationItemStatus.Inactive
                && medicalCondition.EndDate.HasValue)
            {
                // Only dates are compared, so an end date of today already counts as expired.
                // Null, inactive or open-ended conditions return false.
                return DateTime.Now.Date >= medicalCondition.EndDate.Value.Date;
            }

            return false;
        }
    }
}
