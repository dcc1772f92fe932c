using System.Runtime.Serialization;

using Pharmacy.DataContract.Enum;
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.Patient.Enum;

namespace Pharmacy.DataContract.DIS
{
    [DataContract]
	public class DisClinicalProblemsDataContract : ClinicalProblemsDataContract, IDisClinicalInformationDataContract
	{
		#region Events

		#endregion

		#region Properties

		/// <summary>
		/// The snomed code for Reaction type
		/// </summary>
		[DataMember]
		public string ReactionCode
		{
			get;
			set;
		}

		/// <summary>
		/// The snomed code for Cause/Route of Exposure type
		/// </summary>
		[DataMember]
		public string CauseRouteCode
		{
			get;
			set;
		}


		/// <summary>
		/// The DIS consumable kind type
		/// </summary>
		[DataMember]
		public string ConsumableKindType
		{
			get;
			set;
		}


		/// <summary>
		/// The DIS consumable kind code
		/// </summary>
		[DataMember]
		public string ConsumableKindCode
		{
			get;
			set;
		}

		/// <summary>
		/// The DIS coded agent 
		/// </summary>
		[DataMember]
		public string AgentCode
		{
			get;
			set;
		}

		/// <summary>
		/// The DIS agent type 
		/// </summary>
		[DataMember]
		public string AgentType
		{
			get;
			set;
		}

		/// <summary>
		/// The DIS code for severity
		/// </summary>
		[DataMember]
		public string SeverityCode
		{
			get;
			set;
		}

		/// <summary>
		/// The DIS code for certainty
		/// </summary>
		[DataMember]
		public string CertaintyCode
		{
			get;
			set;
		}

		/// <summary>
		/// The DIS Person Relation type
		/// </summary>
		[DataMember]
		public string PersonRelationCode
		{
			get;
			set;
		}

		/// <summary>
		/// The DIS Reported Reason type
		/// </summary>
		[DataMember]
		public string ReportedReasonCode
		{
			get;
			set;
		}

		/// <summary>
		/// The DIS Agent type
		/// </summary>
		[DataMember]
		public string AllergyIntoleranceTypeCode
		{
			get;
			set;
		}

		/// <summary>
		/// Always reports DIS, so code that routes on the System value treats every instance of
		/// this type as registry data whatever the base type would return.
		/// </summary>
		public override InformationSystem System { get { return InformationSystem.DIS; } }

		#endregion

		#region Methods

		/// <summary>
		/// Performs deep copy of object
		/// </summary>
		public override object Clone()
		{
			// A new DIS instance is created so the copy keeps its runtime type and the DIS-only
			// codes below have somewhere to go.
			DisClinicalProblemsDataContract clonedClinicalProblem = new DisClinicalProblemsDataContract();

			// Binds to the DIS overload, which runs the base copy and then the DIS code fields.
			Clone(clonedClinicalProblem);

			return clonedClinicalProblem;
		}

		/// <summary>
		/// Deep copy of Clinical Problem.
		/// </summary>
		public virtual void Clone(DisClinicalProblemsDataContract clinicalProblem)
		{
			// The base copy runs first, so the DIS fields assigned below are set last and win over
			// anything the base copy writes to the target.
			base.Clone(clinicalProblem);

			// The code fields are strings, so copying the references is enough for an independent
			// copy.
			clinicalProblem.ReactionCode = ReactionCode;
			clinicalProblem.CauseRouteCode = CauseRouteCode;
			clinicalProblem.ConsumableKindType = ConsumableKindType;
			clinicalProblem.ConsumableKindCode = ConsumableKindCode;
			clinicalProblem.AgentCode = AgentCode;
			clinicalProblem.AgentType = AgentType;
			clinicalProblem.SeverityCode = SeverityCode;
			clinicalProblem.CertaintyCode = CertaintyCode;
			clinicalProblem.PersonRelationCode = PersonRelationCode;
			clinicalProblem.ReportedReasonCode = ReportedReasonCode;
			clinicalProblem.AllergyIntoleranceTypeCode = AllergyIntoleranceTypeCode;
		}

		/// <summary>
		/// Any base-typed clone request is redirected to the sync helper, with the argument first
		/// and this instance second, instead of a plain field copy.
		/// </summary>
		public override void Clone(ClinicalProblemsDataContract clinicalProblem)
		{
			// The argument may be a non-DIS clinical problem, so the DIS codes cannot simply be
			// assigned here.
			DisSyncUtil.SyncClinicalProblems(clinicalProblem, this);
		}

		#endregion
	}
}
