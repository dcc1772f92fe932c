/*
 * Turns establishment and clinic contracts into prescriber list rows, and builds establishments
 * from a health professional's own contact details. Both list builders go through the private
 * Convert overloads, which get each row's display text from EstablishmentNameAndAddress. The
 * clinic path passes the clinic's ErarEnabled flag as the electronic flag, so those names get the
 * localized electronic label appended.
 */
using Infrastructure.DataContract.CDM;
using Pharmacy.DataContract.TorsaTro;
using Infrastructure.DataContract.Prescription;
using System.Collections.Generic;
using System.Linq;

namespace Pharmacy.Presentation.Helpers
{
    public static class EstablishmentHelper
    {
        /// <summary>
        /// Plain establishments are always converted with electronic set to false, so their display
        /// text never carries the electronic label.
        /// </summary>
        public static List<PrescriberEstablishmentListInfo> BuildPrescriberEstablishmentInfoList(IEnumerable<EstablishmentDataContract> establishmentList)
        {
            return establishmentList.Select(i => Convert(i, false)).ToList();
        }

        private static PrescriberEstablishmentListInfo Convert(EstablishmentDataContract establishment, bool electronic)
        {
            return new PrescriberEstablishmentListInfo
            {
                EstablishmentUniqueId = establishment.UniqueId,
                EstablishmentInfo = EstablishmentNameAndAddress(establishment, electronic),
                Address = establishment.Address,
                City = establishment.City,
                PostalCode = establishment.PostalCode,
                Fax = establishment.FaxNumber,
                Phone = establishment.PhoneNumber
            };
        }

        /// <summary>
        /// The clinic's ErarEnabled flag drives the electronic label here, and
        /// BuildPrescriberClinicInfo also copies it onto each result.
        /// </summary>
        private static PrescriberEstablishmentListInfo Convert(ClinicDataContract clinic)
        {
            return Convert(clinic.Clinic, clinic.ErarEnabled);
        }

        public static List<PrescriberClinicInfo> BuildPrescriberClinicInfo(IEnumerable<ClinicDataContract> establishmentList)
        {
            return establishmentList.Select(prescriberEstablishmentListInfo => new PrescriberClinicInfo
            {
                PrescriberEstablishment = Convert(prescriberEstablishmentListInfo),
                ErarEnabled = prescriberEstablishmentListInfo.ErarEnabled
            })
            .ToList();
        }

        /// <summary>
        /// Copies only the address, city, phone, fax and province. The id is an empty Guid and the
        /// name is empty, so EstablishmentNameAndAddress shows only the address for it.
        /// </summary>
        public static EstablishmentDataContract GetEstablishmentFromHealthProfessionnal(HealthProfessionalDataContract healthProfessional)
        {
            return new EstablishmentDataContract
            {
                UniqueId = System.Guid.Empty,
                Name = string.Empty,
                Address = healthProfessional.Address,
                City = healthProfessional.City,
                FaxNumber = healthProfessional.FaxNumber,
                PhoneNumber = healthProfessional.PhoneNumber,
                Province = healthProfessional.Province
            };
        }

        public static ClinicDataContract GetClinicFromHealthProfessionnal(HealthProfessionalDataContract healthProfessional)
        {
            return new ClinicDataContract
            {
                Clinic = new EstablishmentDataContract()
                {
                    UniqueId = System.Guid.Empty,
                    Name = string.Empty,
                    Address = healthProfessional.Address,
                    City = healthProfessional.City,
                    FaxNumber = healthProfessional.FaxNumber,
                    PhoneNumber = healthProfessional.PhoneNumber,
                    Province = healthProfessional.Province
                }
            };
        }

        /// <summary>
        /// Builds "name - address" text. Example: Name "Clinic", electronic true, Address "A", City
        /// "C", a province other than Quebec and PostalCode "P" give "Clinic &lt;electronic
        /// label&gt; - A, C, &lt;province text&gt;, P". With no name only the address is returned,
        /// and with no address only the name is returned.
        /// </summary>
        internal static string EstablishmentNameAndAddress(EstablishmentDataContract establishmentInfo, bool electronic)
        {
            string fullAddress = "";
            string name = establishmentInfo.Name;

            if (electronic)
            {
                // The space is added only when a name exists, so a nameless electronic
                // establishment shows the label alone, with no leading space.
                if (!string.IsNullOrEmpty(name))
                {
                    name += " ";
                }
                name += Resources.Global.Electronic;
            }

            // Each part that is present is followed by ", ", so a missing part leaves no doubled
            // separator.
            fullAddress += PadAddrInfo(establishmentInfo.Address);
            fullAddress += PadAddrInfo(establishmentInfo.City);
            // A null province and Quebec add nothing. Any other province adds its localized text,
            // resolved with a null culture.
            if (establishmentInfo.Province != null && establishmentInfo.Province != Infrastructure.DataContract.Enum.EnumCanadaProvince.Quebec)
            {
                fullAddress += Infrastructure.DataContract.Helper.EnumHelper<Infrastructure.DataContract.Enum.EnumCanadaProvince?>
                                  .GetLocalizedText(establishmentInfo.Province, null) + ", ";
            }

            fullAddress += PadAddrInfo(establishmentInfo.PostalCode);

            // Every appended piece ends with ", ", so only the final one needs trimming. An
            // all-empty address stays empty and skips this step.
            if (fullAddress.EndsWith(", "))
            {
                fullAddress = fullAddress.Remove(fullAddress.Length - 2);
            }

            if (string.IsNullOrEmpty(name))
            {
                return fullAddress;
            }

            return name + (string.IsNullOrEmpty(fullAddress)
                ? string.Empty
                : " - " + fullAddress);
        }

        private static string PadAddrInfo(string info)
        {
            if (!string.IsNullOrEmpty(info)) return info + ", ";
            return string.Empty;
        }
    }
}
