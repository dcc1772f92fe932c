using Pharmacy.DataContract.CompliancePack;

namespace Pharmacy.Presentation.Module.Patient.Model
{
	/// <summary>
	/// Additionnal data for the note editor screen.
	/// </summary>
	public class PatientCompliancePackNoteEditorAdditionalData
	{
		/// <summary>
		/// Le PCP.
		/// </summary>
		public PatientCompliancePackDataContract PatientCompliancePack { get; set; }

		/// <summary>
		/// La note du PCP.
		/// </summary>
		public PatientCompliancePackNoteDataContract PatientCompliancePackNote { get; set; }
	}
}
