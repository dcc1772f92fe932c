/*
 * Patient profile sent for analysis. "patient" and "medications" must be present and non-null, so
 * a patient with no medications still needs an empty "medications" array. The diagnosis,
 * rx-problem, laboratory and managed-alert parts are optional and stay null when left out.
 */
using Newtonsoft.Json;

namespace Ixbenia.Data.Dur.Input
{
    public class RxvEngineAnalysisInputProfile
    {
        [JsonProperty("patient", Required = Required.Always, NullValueHandling = NullValueHandling.Ignore)]
        public RxvEngineAnalysisInputProfilePatient Patient { get; set; }
        [JsonProperty("medications", Required = Required.Always, NullValueHandling = NullValueHandling.Ignore)]
        public RxvEngineAnalysisInputProfileMedication[] Medications { get; set; }
        /// <summary>
        /// Code that reads Diagnoses, RxProblems or Laboratories has to allow for null, since an
        /// absent key is not turned into an empty array.
        /// </summary>
        [JsonProperty("diagnoses", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        public RxvEngineAnalysisInputProfileDiagnosis[] Diagnoses { get; set; }
        [JsonProperty("rxProblems", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        public RxvEngineAnalysisInputProfileRxProblem[] RxProblems { get; set; }
        [JsonProperty("laboratories", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        public RxvEngineAnalysisInputProfileLaboratory[] Laboratories { get; set; }
        [JsonProperty("managedAlerts", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        public RxvEngineAnalysisInputProfileManagedAlerts ManagedAlerts { get; set; }
    }
}
