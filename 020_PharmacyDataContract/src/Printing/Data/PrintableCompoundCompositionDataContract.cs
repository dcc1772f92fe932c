/*
 * Wraps one prescription compound-composition record so printing templates can read its values
 * through properties tagged with printing metadata. The constructor rejects a null record and
 * keeps it in a private-set property; culture and time zone go to the base class. The getters turn
 * the record's active-ingredient flag into localized yes/no text and pick a justification code
 * from its special program or special consideration.
 */
namespace Pharmacy.DataContract.Printing.Data
{
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.Globalization;
    using Infrastructure.DataContract.Attributes;
    using Infrastructure.DataContract.Enum;
    using Pharmacy.DataContract.Prescription;
    using Pharmacy.DataContract.Printing.Enum;

    
    public class PrintableCompoundCompositionDataContract : PrintableDataContract
    {
        public override SubstitutionObjectType Type
        {
            get
            {
                return SubstitutionObjectType.PrescriptionCompoundComposition;
            }
        }

        public PrescriptionCompoundCompositionDataContract PrescriptionCompoundCompositionDataContract { get; private set; }

        public PrintableCompoundCompositionDataContract(PrescriptionCompoundCompositionDataContract prescriptionCompoundCompositionDataContract, CultureInfo cultureInfo,
         TimeZoneInfo timeZoneInfo) : base(cultureInfo, timeZoneInfo)
        {
            // ActiveIngredient reads the record without its own null check, so this rejection is
            // what keeps that getter from throwing.
            if (prescriptionCompoundCompositionDataContract == null)
            {
                throw new ArgumentNullException("prescriptionCompoundCompositionDataContract");
            }

            this.PrescriptionCompoundCompositionDataContract = prescriptionCompoundCompositionDataContract;
        }

        [PrintingMetaData(PrintingMetaDataItem.CompoundActiveIngSub)]
        public string ActiveIngredient
        {
            get
            {
                // The flag only picks which tag name is passed as a string; GetLocalizedValue
                // supplies the printed text, so true yields the localized value of
                // CompoundActiveIngYesText.
                return this.GetLocalizedValue(this.PrescriptionCompoundCompositionDataContract.ActiveIngredient
                    ? PrintingTemplateTag.CompoundActiveIngYesText.ToString()
                    : PrintingTemplateTag.CompoundActiveIngNoText.ToString());
            }
        }

        [PrintingMetaData(PrintingMetaDataItem.CompoundIngredientExceptionJustification)]
        public string CompoundIngredientExceptionJustification
        {
            get
            {
                // Stays empty when neither a special program nor a special consideration is set.
                string specialUseConditionCode = string.Empty;

                // The special program is checked first, so when both are set its code is printed
                // and the special consideration's code is ignored.
                if (this.PrescriptionCompoundCompositionDataContract != null &&
                this.PrescriptionCompoundCompositionDataContract.SpecialProgram != null)
                {
                    specialUseConditionCode = this.PrescriptionCompoundCompositionDataContract.SpecialProgram.Code;
                }
                else if (this.PrescriptionCompoundCompositionDataContract != null &&
               this.PrescriptionCompoundCompositionDataContract.SpecialConsideration != null)
                {
                    specialUseConditionCode = this.PrescriptionCompoundCompositionDataContract.SpecialConsideration.Code;
                }

                return specialUseConditionCode;
            }
        }
    }
}
