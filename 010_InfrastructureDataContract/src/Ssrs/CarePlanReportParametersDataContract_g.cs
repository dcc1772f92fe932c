namespace Infrastructure.DataContract.Ssrs
{
	/// <summary>
	/// The data contract serves as the base class for all the CarePlanReport parameters that need to be serialized when passing data back and forth from client to server.
	/// </summary>
	[System.Runtime.Serialization.DataContractAttribute(Name="CarePlanReportParametersDataContract")]
	public class CarePlanReportParametersDataContract : Infrastructure.DataContract.Ssrs.SsrsReportParametersDataContract
	{
		/// <summary>
		/// Serialized under the name CarePlanUniqueId; renaming the property alone keeps the wire
		/// name, but changing the Name string breaks clients still sending the old one.
		/// </summary>
		[System.Runtime.Serialization.DataMemberAttribute(Name="CarePlanUniqueId")]
		public System.Guid CarePlanUniqueId
		{
			get { return this._CarePlanUniqueId; }
			set { this._CarePlanUniqueId = value; }
		}
		private System.Guid _CarePlanUniqueId;

		/// <summary>
		/// Nullable so a request can leave the note out; a missing value deserializes to null
		/// rather than an empty Guid.
		/// </summary>
		[System.Runtime.Serialization.DataMemberAttribute(Name="CarePlanNoteUniqueId")]
		public System.Nullable<System.Guid> CarePlanNoteUniqueId
		{
			get { return this._CarePlanNoteUniqueId; }
			set { this._CarePlanNoteUniqueId = value; }
		}
		private System.Nullable<System.Guid> _CarePlanNoteUniqueId;

		[System.Runtime.Serialization.DataMemberAttribute(Name="SortOrder")]
		public Infrastructure.DataContract.Enum.CarePlanSortingOptions SortOrder
		{
			get { return this._SortOrder; }
			set { this._SortOrder = value; }
		}
		private Infrastructure.DataContract.Enum.CarePlanSortingOptions _SortOrder;

		/// <summary>
		/// Returns null, so this report contributes no readable search criteria line.
		/// </summary>
		public override System.String Criteria
		{
			get { return null; }
		}
	}

	/// <summary>
	/// The data contract serves as the base class for all the commerce reports.
	/// </summary>
	public class CommerceSsrsReportParametersDataContract : Infrastructure.DataContract.Ssrs.SsrsReportParametersDataContract
	{
		/// <summary>
		/// No DataContract attribute on this class; its Criteria is always null, like the other
		/// reports in this file.
		/// </summary>
		public override System.String Criteria
		{
			get { return null; }
		}
	}

	/// <summary>
	/// The data contract serves as the base class for all the compound preparation sheet report parameters that
	/// need to be serialized when passing data back and forth from client to server.
	/// </summary>
	[System.Runtime.Serialization.DataContractAttribute(Name="CompoundPreparationSheetReportParametersDataContract")]
	public class CompoundPreparationSheetReportParametersDataContract : Infrastructure.DataContract.Ssrs.SsrsReportParametersDataContract
	{
		/// <summary>
		/// Gets the parameters reports.
		/// </summary>
		public override Microsoft.Reporting.WebForms.Internal.Soap.ReportingServices2005.Execution.ParameterValue[] GetParametersReports()
		{
			// The list is never filled, so the report always receives an empty parameter array and
			// takes its values from elsewhere.
			var parameters = new System.Collections.Generic.List<Microsoft.Reporting.WebForms.Internal.Soap.ReportingServices2005.Execution.ParameterValue>();
			return parameters.ToArray();
		}

		[System.Runtime.Serialization.DataMemberAttribute(Name="PrescriptionServiceUniqueId")]
		public System.Guid PrescriptionServiceUniqueId
		{
			get { return this._PrescriptionServiceUniqueId; }
			set { this._PrescriptionServiceUniqueId = value; }
		}
		private System.Guid _PrescriptionServiceUniqueId;

		/// <summary>
		/// Always null; this sheet has no criteria text to print.
		/// </summary>
		public override System.String Criteria
		{
			get { return null; }
		}
	}
}
