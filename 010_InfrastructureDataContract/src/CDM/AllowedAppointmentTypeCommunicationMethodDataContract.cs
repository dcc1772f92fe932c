/*
 * Converts allowed appointment-type entries between a JSON string, a pairing that holds only a
 * type id and a communication method, and the fuller pairing with a complete appointment type that
 * is used for display. Deserialize and Serialize turn null or blank input into null in both
 * directions. ToAppointmentTypeCommunicationMethod resolves an entry's id against a supplied list
 * of all appointment types. ToDisplayText runs that lookup for every entry, then hands the result
 * to the list formatter in the communication-method extensions.
 */
using Infrastructure.DataContract.Enum;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.CDM
{
    public static class AllowedAppointmentTypeDataContractExtensions
    {
        public static List<AllowedAppointmentTypeDataContract> Deserialize(string value)
        {
            // Blank or whitespace-only text yields null, not an empty list, which matches
            // Serialize writing null for an empty list.
            if (string.IsNullOrWhiteSpace(value))
            {
                return null;
            }

            return JsonConvert.DeserializeObject<List<AllowedAppointmentTypeDataContract>>(value);
        }

        public static string Serialize(List<AllowedAppointmentTypeDataContract> value)
        {
            // An empty list is stored as null, so an empty list comes back from a round trip as
            // null, not as an empty list.
            if (value == null || value.Count == 0)
            {
                return null;
            }

            return JsonConvert.SerializeObject(value);
        }

        public static AppointmentTypeCommunicationMethodDataContract ToAppointmentTypeCommunicationMethod(this AllowedAppointmentTypeDataContract allowedAppointmentType, IEnumerable<AppointmentTypeDataContract> allAppointmentTypes)
        {
            if (allowedAppointmentType == null || allAppointmentTypes == null)
            {
                return null;
            }

            // The match is by UniqueId, so if several types share an id the first in the sequence
            // wins. An id with no match makes the method return null.
            var appointmentType = allAppointmentTypes.FirstOrDefault(i => i.UniqueId == allowedAppointmentType.AppointmentTypeUniqueId);
            if (appointmentType == null)
            {
                return null;
            }
            if (appointmentType.IsSubType)
            {
                var parentAppointmentType = allAppointmentTypes.FirstOrDefault(i => i.AppointmentType == appointmentType.AppointmentType && !i.IsSubType);
            }
            return new AppointmentTypeCommunicationMethodDataContract()
            {
                AppointmentType = appointmentType,
                AppointmentCommunicationMethod = allowedAppointmentType.AppointmentCommunicationMethod
            };
        }

        public static string ToDisplayText(this List<AllowedAppointmentTypeDataContract> allowedAppointmentTypes, IEnumerable<AppointmentTypeDataContract> allAppointmentTypes)
        {
            if (allowedAppointmentTypes == null || allAppointmentTypes == null)
            {
                return null;
            }

            // An entry whose id is not found becomes a null item in the list passed on. The
            // formatter turns that item into null, and string.Join writes it as an empty line.
            return allowedAppointmentTypes
                .Select(i => i.ToAppointmentTypeCommunicationMethod(allAppointmentTypes))
                .ToList()
                .ToDisplayText();
        }
    }

    [DataContract]
    public class AllowedAppointmentTypeDataContract
    {
        /// <summary>
        /// Serialized under the JSON name appointmentType although the property holds only the
        /// type's id.
        /// </summary>
        [DataMember]
        [JsonProperty("appointmentType", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public Guid AppointmentTypeUniqueId { get; set; }

        [DataMember]
        [JsonProperty("appointmentCommunicationMethod", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public DataContract.Enum.AppointmentCommunicationMethod AppointmentCommunicationMethod { get; set; }
    }
}
