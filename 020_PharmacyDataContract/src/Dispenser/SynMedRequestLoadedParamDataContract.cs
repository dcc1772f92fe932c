/*
 * SynMed form of the loaded request parameters. It forces Type to CompliancePackType.SynMed,
 * starts with IsEmar false and EmarUrl empty, and stores its packaging format in the base class's
 * nullable numeric Format.
 */
using System;
using System.Runtime.Serialization;
using Infrastructure.DataContract.Enum;

namespace Pharmacy.DataContract.Dispenser
{
	[DataContract]
	public class SynMedRequestLoadedParamDataContract : DispenserRequestLoadedParamDataContract, ICloneable
	{
		public SynMedRequestLoadedParamDataContract()
		{
			IsEmar = false;
			EmarUrl = string.Empty;
			Type = CompliancePackType.SynMed;
		}

		/// <summary>
		/// Unlike the Pacmed version, this keeps Format as copied from param; only Type is forced.
		/// </summary>
		public SynMedRequestLoadedParamDataContract(DispenserRequestLoadedParamDataContract param, bool includePayload)
			:base(param, includePayload)
		{
			IsEmar = false;
			EmarUrl = string.Empty;
			Type = CompliancePackType.SynMed;
		}

		[DataMember]
		public SupportedSynMedPackagingType FormatType
		{
			// Throws when Format is null, for example after the parameterless constructor until
			// FormatType is set. As a DataMember, this getter is also read during serialization.
			get
			{
				if (!Format.HasValue)
				{
					throw new InvalidOperationException("Missing Synmed Format Type");
				}

				return (SupportedSynMedPackagingType)Format.Value;
			}
			// Stores the enum's numeric value as a long, so reading it back casts that same number
			// to the enum.
			set { Format = (long) value; }
		}

		[DataMember]
		public bool IsEmar
		{
			get;
			set;
		}

		[DataMember]
		public string EmarUrl
		{
			get;
			set;
		}

		/// <summary>
		/// After CopyTo, the SynMed fields are copied by hand. Reading FormatType throws
		/// InvalidOperationException when Format is null, so this clone also throws in that case.
		/// </summary>
		public object Clone(bool includePayload)
		{
			SynMedRequestLoadedParamDataContract param = new SynMedRequestLoadedParamDataContract();
			CopyTo(param, includePayload);
			param.IsEmar = IsEmar;
			param.EmarUrl = EmarUrl;
			param.FormatType = FormatType;
            
            return param;
		}

		public object Clone()
		{
			return Clone(true);
		}
	}
}
