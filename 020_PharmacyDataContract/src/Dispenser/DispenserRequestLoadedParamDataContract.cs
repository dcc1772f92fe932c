/*
 * Parameters for one compliance-pack dispenser request: format and pack type, tenant, device,
 * packaging start date and day count, group, payload, establishment, pharmacists, work order
 * numbers and a queue-only flag. CopyFrom and CopyTo move these values between instances. The
 * Pacmed and SynMed subclasses rely on them in their copy constructors and Clone methods. Format
 * and Type have protected setters, so only this class and its subclasses assign them.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Infrastructure.DataContract;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Enum;
using Pharmacy.DataContract.Prescription;

namespace Pharmacy.DataContract.Dispenser
{
	[DataContract]
	public class DispenserRequestLoadedParamDataContract
	{
		/// <summary>
		/// Starts WorkOrderNumbers as an empty list. The copy constructor does not run this; it
		/// takes the list from the source instead.
		/// </summary>
		public DispenserRequestLoadedParamDataContract()
		{
			WorkOrderNumbers = new List<string>();
		}

		/// <summary>
		/// Copy constructor. When includePayload is false, Payload stays null because no other
		/// constructor sets it first.
		/// </summary>
		public DispenserRequestLoadedParamDataContract(DispenserRequestLoadedParamDataContract param, bool includePayload)
		{
			CopyFrom(param, includePayload);
		}

		[DataMember]
		public long? Format { get; protected set; }

		[DataMember]
		public CompliancePackType Type { get; protected set; }

		[DataMember]
		public TenantDataContract Tenant { get; set; }

		[DataMember]
		public DeviceDataContract Device { get; set; }

		[DataMember]
		public DateTime PackagingStartDate { get; set; }

		[DataMember]
		public int NumberOfDays { get; set; }

		[DataMember]
		public string GroupNumber { get; set; }

		[DataMember]
		public List<DispenserInputPayloadDataContract> Payload { get; set; }

		[DataMember]
		public EstablishmentDataContract Establishment { get; set; }

		[DataMember]
		public HealthProfessionalDataContract[] Pharmacists { get; set; }

		[DataMember]
		public List<string> WorkOrderNumbers { get; set; }

		[DataMember]
		public bool QueueOnly { get; set; }

        /// <summary>
        /// Shallow copy from param into this instance. WorkOrderNumbers, Pharmacists, Tenant,
        /// Device and Payload end up as the same references as in param, so later changes to those
        /// lists or objects show in both. Establishment is the only member replaced by the result
        /// of its Clone, and a null Establishment stays null. A null param throws
        /// NullReferenceException at the first assignment.
        /// </summary>
        public void CopyFrom(DispenserRequestLoadedParamDataContract param, bool includePayload)
		{
			this.Type = param.Type;
			this.Format = param.Format;
			this.Tenant = param.Tenant;
			this.Device = param.Device;
			this.PackagingStartDate = param.PackagingStartDate;
			this.NumberOfDays = param.NumberOfDays;
			this.GroupNumber = param.GroupNumber;
			this.QueueOnly = param.QueueOnly;
			this.WorkOrderNumbers = param.WorkOrderNumbers;
			this.Establishment = param.Establishment == null ? null : (EstablishmentDataContract)param.Establishment.Clone();
			this.Pharmacists = param.Pharmacists;

            // With includePayload false, the Payload already on this instance is kept. This lets
            // callers refresh every other value without touching the payload.
            if (includePayload)
			{
				this.Payload = param.Payload;
			}
		}

		/// <summary>
		/// Mirror of CopyFrom that writes into param instead, with the same shared references and
		/// the same Establishment clone. The subclasses' Clone methods call it on a freshly built
		/// instance.
		/// </summary>
		public void CopyTo(DispenserRequestLoadedParamDataContract param, bool includePayload)
		{
			param.Type = Type;
			param.Format = Format;
			param.Tenant = Tenant;
			param.Device = Device;
			param.PackagingStartDate = PackagingStartDate;
			param.NumberOfDays = NumberOfDays;
			param.GroupNumber = GroupNumber;
			param.QueueOnly = QueueOnly;
			param.WorkOrderNumbers = WorkOrderNumbers;
			param.Establishment = Establishment == null ? null : (EstablishmentDataContract)Establishment.Clone();
			param.Pharmacists = Pharmacists;

			if (includePayload)
			{
				param.Payload = Payload;
			}
		}
	}
}
