/*
 * Classifies a semicolon-separated list of vaccine type names as an appointment type. COVID-19
 * takes precedence, then any influenza type, and anything else is other vaccination.
 */
using Infrastructure.DataContract.Helper;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Infrastructure.DataContract.Enum
{
    public static class VaccineTypeExtensions
    {

        public static AppointmentType GetAppointmentType(string vaccineTypes)
        {
            if (string.IsNullOrEmpty(vaccineTypes))
            {
                return AppointmentType.OtherVaccination;
            }
           
            // Matching compares the localized texts that GetLocalizedText returns, so the input
            // must use those same names. For example, "X;Influenza" gives InfluenzaVaccination.
            var influenzaVaccine = new List<VaccineType>
            {
                VaccineType.HInfluenzaeTypeA,
                VaccineType.HInfluenzaeTypeB,
                VaccineType.HInfluenzaeTypeC,
                VaccineType.Influenza
            }.Select(vt => vt.GetLocalizedText());
            var covid19 = VaccineType.Covid19.GetLocalizedText();
         
            // Empty entries from doubled or trailing semicolons are dropped. The query is lazy, so
            // it is split again on each enumeration.
            var vaccineTypeList = vaccineTypes.Split(';').Where(s => !string.IsNullOrEmpty(s));
            if (vaccineTypeList.Contains(covid19))
            {
                return AppointmentType.Covid19Vaccination;
            }
            foreach (var vaccineType in vaccineTypeList)
            {
                if (influenzaVaccine.Contains(vaccineType))
                {
                    return AppointmentType.InfluenzaVaccination;
                }
            }

            return AppointmentType.OtherVaccination;
        }
    }
}
