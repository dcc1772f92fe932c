/*
 * Resolves the optional settings of a patient compliance pack to concrete values. Each method
 * returns the stored value when both the pack and that setting are non-null, and otherwise falls
 * back to a default, so callers can pass a null pack without checking first. Most defaults are
 * fixed in the code; the two display options take their default from the caller instead.
 */
using Infrastructure.DataContract.Enum;

namespace Pharmacy.DataContract.CompliancePack
{
    public static class PatientCompliancePackDataContractExtensions
    {
        /// <summary>
        /// Falls back to Daily when the pack or its AdministrationType is null.
        /// </summary>
        public static AdministrationType ComputedAdministrationType(this PatientCompliancePackDataContract patientCompliancePack)
        {
            if (patientCompliancePack == null || patientCompliancePack.AdministrationType == null)
            {
                return AdministrationType.Daily;
            }
            else
            {
                return patientCompliancePack.AdministrationType.Value;
            }
        }

        /// <summary>
        /// Reads the preparation sheet setting, which is kept apart from AdministrationType, and
        /// also falls back to Daily.
        /// </summary>
        public static AdministrationType ComputedPreparationSheetAdministrationType(this PatientCompliancePackDataContract patientCompliancePack)
        {
            if (patientCompliancePack == null || patientCompliancePack.PreparationSheetAdministrationType == null)
            {
                return AdministrationType.Daily;
            }
            else
            {
                return patientCompliancePack.PreparationSheetAdministrationType.Value;
            }
        }

        /// <summary>
        /// Falls back to NormalOrder for a null pack or an unset cell disposition.
        /// </summary>
        public static CompliancePackCellsDispositionType ComputedCellsDispositionType(this PatientCompliancePackDataContract patientCompliancePack)
        {
            if (patientCompliancePack == null || patientCompliancePack.CellsDispositionType == null)
            {
                return CompliancePackCellsDispositionType.NormalOrder;
            }
            else
            {
                return patientCompliancePack.CellsDispositionType.Value;
            }
        }

        /// <summary>
        /// Preparation sheet counterpart of ComputedCellsDispositionType, with the same NormalOrder
        /// fallback.
        /// </summary>
        public static CompliancePackCellsDispositionType ComputedPreparationSheetCellsDispositionType(this PatientCompliancePackDataContract patientCompliancePack)
        {
            if (patientCompliancePack == null || patientCompliancePack.PreparationSheetCellsDispositionType == null)
            {
                return CompliancePackCellsDispositionType.NormalOrder;
            }
            else
            {
                return patientCompliancePack.PreparationSheetCellsDispositionType.Value;
            }
        }

        /// <summary>
        /// An unset sorting means alphabetical order.
        /// </summary>
        public static RxSortingOrder ComputedRxSorting(this PatientCompliancePackDataContract patientCompliancePack)
        {
            if (patientCompliancePack == null || patientCompliancePack.RxSorting == null)
            {
                return RxSortingOrder.AlphabeticalOrder;
            }
            else
            {
                return patientCompliancePack.RxSorting.Value;
            }
        }

        /// <summary>
        /// An unset name format means Initial.
        /// </summary>
        public static EnumMiddleSecondNameFormat ComputedPatientMiddleSecondNameFormat(this PatientCompliancePackDataContract patientCompliancePack)
        {
            if (patientCompliancePack == null || patientCompliancePack.PatientMiddleSecondNameFormat == null)
            {
                return EnumMiddleSecondNameFormat.Initial;
            }
            else
            {
                return patientCompliancePack.PatientMiddleSecondNameFormat.Value;
            }
        }

        /// <summary>
        /// Example: a pack with DaysCount 14 returns 14, while a null pack or a null DaysCount
        /// returns 7.
        /// </summary>
        public static short ComputedDaysCount(this PatientCompliancePackDataContract patientCompliancePack)
        {
            if (patientCompliancePack == null || patientCompliancePack.DaysCount == null)
            {
                return 7;
            }
            else
            {
                return patientCompliancePack.DaysCount.Value;
            }
        }

        /// <summary>
        /// Paper type validation stays off unless the pack sets it to true.
        /// </summary>
        public static bool ComputedValidatePaperType(this PatientCompliancePackDataContract patientCompliancePack)
        {
            if (patientCompliancePack == null || patientCompliancePack.ValidatePaperType == null)
            {
                return false;
            }
            else
            {
                return patientCompliancePack.ValidatePaperType.Value;
            }
        }
        
        /// <summary>
        /// The fallback comes from the caller: a null setting with defaultValue true returns true,
        /// while a stored false still wins over that default.
        /// </summary>
        public static bool ComputedDisplayRxNumberingColumn(this PatientCompliancePackDataContract patientCompliancePack, bool defaultValue)
        {
            if (patientCompliancePack == null || patientCompliancePack.DisplayRxNumberingColumn == null)
            {
                return defaultValue;
            }
            else
            {
                return patientCompliancePack.DisplayRxNumberingColumn.Value;
            }
        }

        /// <summary>
        /// Same rule as ComputedDisplayRxNumberingColumn: a stored value wins, otherwise
        /// defaultValue is returned.
        /// </summary>
        public static bool ComputedAlternateRowBackground(this PatientCompliancePackDataContract patientCompliancePack, bool defaultValue)
        {
            if (patientCompliancePack == null || patientCompliancePack.AlternateRowBackground == null)
            {
                return defaultValue;
            }
            else
            {
                return patientCompliancePack.AlternateRowBackground.Value;
            }
        }
    }
}
