/*
 * Flattens an OutputDetailDataContract into an OutputDetailSummaryDataContract by copying
 * seventeen properties. Nothing is validated or defaulted, no state is kept, and each call returns
 * a new summary.
 */
using Pharmacy.DataContract.CompliancePack;

namespace Pharmacy.DataContract.Converter
{
    public class OutputDetailSummaryDataContractConverter
    {
        /// <summary>
        /// A null outputDetail throws NullReferenceException when its first property is read.
        /// </summary>
        public static OutputDetailSummaryDataContract FromOutputDetailDataContract(OutputDetailDataContract outputDetail)
        {
            return new OutputDetailSummaryDataContract
                   {
                       Id = outputDetail.Id,
                       UniqueId = outputDetail.UniqueId,
                       RxNumber = (long)outputDetail.RxNumber,
                       TxNumber = (long)outputDetail.TxNumber,
                       ProductName = outputDetail.ProductName,
                       MedicationForm = outputDetail.MedicationForm,
                       MedicationStrength = outputDetail.MedicationStrength,
                       HoaCalendar = outputDetail.HoaCalendar,
                       Schedules = outputDetail.Schedules,
                       LastSignature = outputDetail.LastSignature,
                       Status = outputDetail.Status,
                       QtyIssued = outputDetail.QtyIssued,
                       ProductIdentifier = outputDetail.ProductIdentifier,
                       MedicationGenericName = outputDetail.MedicationGenericName,
                       QtyRemaining = outputDetail.QtyRemaining,
                       PrescriberLastName = outputDetail.PrescriberLastName,
                       PrescriberFirstName = outputDetail.PrescriberFirstName
                   };
        }
    }
}
