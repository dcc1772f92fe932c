using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.Resources.Enum;

namespace Infrastructure.DataContract.Enum
{
    [EnumResource(typeof(Resources.Enum.PatientJustificationReportOrderBy))]
    public enum PatientJustificationReportOrderBy
    {
        /// <summary>
        /// Ordonnanceurs puis patients
        /// </summary>
        Alphabetical,

        /// <summary>
        /// Date de réévaluation
        /// </summary>
        ReEvaluationDate
    }
}
