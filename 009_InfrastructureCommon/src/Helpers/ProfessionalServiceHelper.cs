/*
 * Pulls fields out of a professional-service payload string.
 * DataInterchangeFormatConverter.ToExpando turns the payload into an ExpandoObject tree, and
 * ExtractValueFromExpandoObject walks that tree one property name per level. The payload-level
 * getters return ids or lists, such as intervenants, medications and noteDossier. The per-item
 * getters take one element of those lists, cast it to ExpandoObject and convert a single field to
 * a string, number, date or Guid. Missing fields yield null, except for the two non-nullable
 * getters, which yield 0.
 */
using System;
using System.Collections.Generic;
using System.Dynamic;
using System.Linq;
using Infrastructure.Common.Converter;

namespace Infrastructure.Common.Helpers
{
    public static class ProfessionalServiceHelper
    {
        /// <summary>
        /// The payload is parsed again on every call, so reading several fields from one payload
        /// repeats the conversion each time.
        /// </summary>
        public static object ExtractValueFromPayload(string payload, params string[] sections)
        {
            var expando = DataInterchangeFormatConverter.ToExpando(payload);
            return ExtractValueFromExpandoObject(expando, sections);
        }

        /// <summary>
        /// Callers must pass at least one section name; an empty array makes sections[0] throw
        /// IndexOutOfRangeException.
        /// </summary>
        public static object ExtractValueFromExpandoObject(ExpandoObject source, params string[] sections)
        {
            // Base case: the last name is read and its value is returned as is, whether it is a
            // scalar, a list or a nested object.
            if (sections.Length == 1)
            {
                source.TryGetValue<object>(sections[0], out var value);
                return value;
            }

            source.TryGetValue<object>(sections[0], out var expandoValue);
            // An intermediate value must itself be an ExpandoObject to descend further. For
            // example, ("service", "intervenantId") reads service and then recurses with just
            // ("intervenantId"), while a list or scalar at a middle step ends the walk with null.
            if (expandoValue is ExpandoObject expandoObject)
            {
                return ExtractValueFromExpandoObject(expandoObject, sections.Skip(1).ToArray());
            }

            return null;
        }

        public static string GetIntervenantId(object intervenant)
        {
            // The direct cast throws InvalidCastException if intervenant is not an ExpandoObject;
            // per-item getters expect elements taken from the lists returned below.
            var valueObject = ExtractValueFromExpandoObject((ExpandoObject)intervenant, "intervenantId");
            if (valueObject == null)
            {
                return null;
            }
            return valueObject.ToString();
        }

        public static string GetIntervenantIdFromService(string payload)
        {
            var valueObject = ExtractValueFromPayload(payload, "service", "intervenantId");
            if (valueObject == null)
            {
                return null;
            }
            return valueObject.ToString();
        }

        public static string GetServiceIdFromService(string payload)
        {
            var valueObject = ExtractValueFromPayload(payload, "service", "serviceId");
            if (valueObject == null)
            {
                return null;
            }
            return valueObject.ToString();
        }

        public static List<object> GetIntervenants(string payload)
        {
            // The as-cast yields null both when the field is absent and when its value is not a
            // List<object>.
            return ExtractValueFromPayload(payload, "intervenants") as List<object>;
        }

        public static List<object> GetMedications(string payload)
        {
            return ExtractValueFromPayload(payload, "action", "medications") as List<object>;
        }
        public static List<object> GetNoteDossier(string payload)
        {
            return ExtractValueFromPayload(payload, "action", "noteDossier") as List<object>;
        }
        public static List<object> GetMedicationsIntrant(string payload)
        {
            // This is a four-level walk; any missing or non-object level along the way returns
            // null.
            return ExtractValueFromPayload(payload, "infoVigilance", "intrant", "profile", "medications") as List<object>;
        }

        /// <summary>
        /// The result is the authorized service count minus one. For example, nbServicesAutorises
        /// "3" gives 2 and "1" gives 0, a "0" gives -1, and a missing field gives 0. int.Parse
        /// throws on non-numeric text.
        /// </summary>
        public static int GetNumberOfRefills(ExpandoObject medicationExpandoObject)
        {
            var valueObject = ExtractValueFromExpandoObject(medicationExpandoObject, "nbServicesAutorises");
            if (valueObject == null)
            {
                return 0;
            }
            return int.Parse(valueObject.ToString()) - 1;
        }
        /// <summary>
        /// Unlike GetNumberOfRefills, this returns the raw authorized count and maps unparsable
        /// text to null instead of throwing.
        /// </summary>
        public static int? GetNombreServicesAutorises(object medication)
        {
            var valueObject = ExtractValueFromExpandoObject((ExpandoObject)medication, "nbServicesAutorises");
            if (valueObject != null && int.TryParse(valueObject.ToString(), out var result))
            {
                return result;
            }
            return null;
        }

        public static decimal? GetQuantite(object medication)
        {
            var valueObject = ExtractValueFromExpandoObject((ExpandoObject)medication, "quantite");
            // The value is round-tripped through ToString and TryParse, both of which use the
            // current culture, so the decimal separator depends on the thread's culture.
            if (valueObject != null && decimal.TryParse(valueObject.ToString(), out var result))
            {
                return result;
            }
            return null;
        }

        public static short? GetDuree(object medication)
        {
            var valueObject = ExtractValueFromExpandoObject((ExpandoObject)medication, "duree");
            if (valueObject != null && short.TryParse(valueObject.ToString(), out var result))
            {
                return result;
            }
            return null;
        }

        public static string GetPrescriberNoLicence(object intervenant)
        {
            var valueObject = ExtractValueFromExpandoObject((ExpandoObject)intervenant, "noLicence");
            if (valueObject == null)
            {
                return null;
            }
            return valueObject.ToString();
        }

        public static string GetPrescriberNom(object intervenant)
        {
            var valueObject = ExtractValueFromExpandoObject((ExpandoObject)intervenant, "nom");
            if (valueObject == null)
            {
                return null;
            }
            return valueObject.ToString();
        }

        public static string GetPrescriberPrenom(object intervenant)
        {
            var valueObject = ExtractValueFromExpandoObject((ExpandoObject)intervenant, "prenom");
            if (valueObject == null)
            {
                return null;
            }
            return valueObject.ToString();
        }

        public static DateTime? GetStopDate(object medication)
        {
            var valueObject = ExtractValueFromExpandoObject((ExpandoObject)medication, "dateUltimeService");
            // DateTime.TryParse reads the text with the current culture's date formats; text that
            // does not parse gives null.
            if (valueObject != null && DateTime.TryParse(valueObject.ToString(), out var result))
            {
                return result;
            }
            return null;
        }

        public static string GetPosologie(object medication)
        {
            var valueObject = ExtractValueFromExpandoObject((ExpandoObject)medication, "posologie");
            if (valueObject == null)
            {
                return null;
            }
            return valueObject.ToString();
        }

        public static string GetPrescriptionNote(object medication)
        {
            var valueObject = ExtractValueFromExpandoObject((ExpandoObject)medication, "note");
            if (valueObject == null)
            {
                return null;
            }
            return valueObject.ToString();
        }

        /// <summary>
        /// Expects an element of the list returned by GetNoteDossier; it reads the same "note" key
        /// that GetPrescriptionNote reads on a medication.
        /// </summary>
        public static string GetPatientNote(object noteDossier)
        {
            var valueObject = ExtractValueFromExpandoObject((ExpandoObject)noteDossier, "note");
            if (valueObject == null)
            {
                return null;
            }
            return valueObject.ToString();
        }
        public static string GetActionRequest(object medication)
        {
            var valueObject = ExtractValueFromExpandoObject((ExpandoObject)medication, "actionRequest");
            if (valueObject == null)
            {
                return null;
            }
            return valueObject.ToString();
        }
        public static string GetDin(object medication)
        {
            var valueObject = ExtractValueFromExpandoObject((ExpandoObject)medication, "din");
            if (valueObject == null)
            {
                return null;
            }
            return valueObject.ToString();
        }

        /// <summary>
        /// A missing field gives 0, but present non-numeric text makes long.Parse throw
        /// FormatException.
        /// </summary>
        public static long GetMedicationId(object medication)
        {
            var valueObject = ExtractValueFromExpandoObject((ExpandoObject)medication, "medicationId");
            if (valueObject == null)
            {
                return 0;
            }
            return long.Parse(valueObject.ToString());
        }

        public static Guid? GetCyvivexId(object medication)
        {
            var valueObject = ExtractValueFromExpandoObject((ExpandoObject)medication, "cyvivexId");
            if (valueObject == null)
            {
                return null;
            }
            // Unlike GetMedicationId, malformed text here yields null rather than an exception.
            if (Guid.TryParse(valueObject.ToString(), out var cyvivexId))
            {
                return cyvivexId;
            }
            return null;
        }
    }
}
