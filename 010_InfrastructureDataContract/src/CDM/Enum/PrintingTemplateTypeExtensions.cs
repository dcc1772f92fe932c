/*
 * Groups printing template variants into compliance pack families. ToCompliancePackType folds each
 * template's decoded-sig, simplified-information, patient-picture and paper-size variants into one
 * pack type, and IsCompliancePackType tells whether a template belongs to that set at all. The two
 * switches are kept separately, so a new pack template has to be added to both. The conversion
 * never fails, so a caller that must reject other templates has to check IsCompliancePackType
 * first.
 */
using System;
using Infrastructure.DataContract.Enum;

namespace Infrastructure.DataContract.CDM.Enum
{
	public static class PrintingTemplateTypeExtensions
	{
		public static CompliancePackType ToCompliancePackType(this PrintingTemplateType printingTemplateType)
		{
			switch (printingTemplateType)
			{
				case PrintingTemplateType.Dispill:
				case PrintingTemplateType.DispillDecodedSig:
				case PrintingTemplateType.DispillPatientPicture:
				case PrintingTemplateType.DispillSimplifiedInformation: return CompliancePackType.Dispill;

				case PrintingTemplateType.DosettAlt:return CompliancePackType.Dosett;

				case PrintingTemplateType.EcoPill:
				case PrintingTemplateType.EcoPillSimplifiedInformation:
				case PrintingTemplateType.EcoPillDecodedSig: return CompliancePackType.Ecopill;

				// The plain DistriMedic template maps to the A4 pack, not the letter-size one.
				case PrintingTemplateType.DistriMedic:
				case PrintingTemplateType.DistriMedicSimplifiedInformationA4:
				case PrintingTemplateType.DistriMedicDecodedSigA4: return CompliancePackType.DistriMedicA4;

				case PrintingTemplateType.DistriMedicLetter:
				case PrintingTemplateType.DistriMedicSimplifiedInformationLetter:
				case PrintingTemplateType.DistriMedicDecodedSigLetter: return CompliancePackType.DistriMedicLetter;

				case PrintingTemplateType.Jones:
				case PrintingTemplateType.JonesWithDecodedSig:
				case PrintingTemplateType.JonesRegular: return CompliancePackType.Jones;


				case PrintingTemplateType.JonesFlexRx: return CompliancePackType.JonesFlexRx;

				case PrintingTemplateType.JonesFlexRxLight: return CompliancePackType.JonesFlexRxLight;

				// Any unlisted template, including CompliancePack and every non-pack template,
				// falls back to Dispill, so the result alone cannot show whether the input was a
				// pack template.
				default:
					return Infrastructure.DataContract.Enum.CompliancePackType.Dispill;
			}

		}

		/// <summary>
		/// True for the nineteen templates the conversion lists plus CompliancePack, and false for
		/// everything else.
		/// </summary>
		public static bool IsCompliancePackType(this PrintingTemplateType templateType)
		{
			switch (templateType)
			{
				case PrintingTemplateType.Dispill:

				case PrintingTemplateType.EcoPill:

				case PrintingTemplateType.DistriMedic:

				case PrintingTemplateType.DistriMedicLetter:

				case PrintingTemplateType.DispillDecodedSig:

				case PrintingTemplateType.DispillPatientPicture:

				case PrintingTemplateType.Jones:

				case PrintingTemplateType.JonesWithDecodedSig:

				case PrintingTemplateType.DispillSimplifiedInformation:

				case PrintingTemplateType.DistriMedicSimplifiedInformationA4:

				case PrintingTemplateType.DistriMedicSimplifiedInformationLetter:

				case PrintingTemplateType.EcoPillSimplifiedInformation:

				case PrintingTemplateType.EcoPillDecodedSig:

				case PrintingTemplateType.JonesRegular:

				case PrintingTemplateType.DistriMedicDecodedSigA4:

				case PrintingTemplateType.DistriMedicDecodedSigLetter:

				case PrintingTemplateType.DosettAlt:
				case PrintingTemplateType.JonesFlexRx:
				case PrintingTemplateType.JonesFlexRxLight:
				case PrintingTemplateType.CompliancePack:
					return true;

				default:
					return false;
			}

		}

	}


}
