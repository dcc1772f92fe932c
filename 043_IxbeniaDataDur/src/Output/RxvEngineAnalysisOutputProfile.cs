/*
 * Maps a patient profile as one JSON object: the patient, lists of medications, diagnoses,
 * rxProblems entries and laboratory results, and a managed-alerts wrapper.
 */
using Newtonsoft.Json;

namespace Ixbenia.Data.Dur.Output
{
	public class RxvEngineAnalysisOutputProfile
	{
		[JsonProperty("patient", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
		public RxvEngineAnalysisOutputProfilePatient Patient { get; set; }
		/// <summary>
		/// Each list is null when its key is absent and an empty array when the JSON sends [], and
		/// only the null case is omitted on write, so callers must check for both.
		/// </summary>
		[JsonProperty("medications", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
		public RxvEngineAnalysisOutputProfileMedication[] Medications { get; set; }
		[JsonProperty("diagnoses", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
		public RxvEngineAnalysisOutputProfileDiagnosis[] Diagnoses { get; set; }
		[JsonProperty("rxProblems", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
		public RxvEngineAnalysisOutputProfileRxProblem[] RxProblems { get; set; }
		[JsonProperty("laboratories", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
		public RxvEngineAnalysisOutputProfileLaboratory[] Laboratories { get; set; }
		[JsonProperty("managedAlerts", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
		public RxvEngineAnalysisOutputProfileManagedAlerts ManagedAlerts { get; set; }
	}
}
