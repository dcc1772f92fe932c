using Pharmacy.DataContract.CompliancePack;
using Pharmacy.DataContract.Patient;
using System;
using System.Collections.Generic;

namespace Pharmacy.Presentation.Helpers.Interface
{
    /// <summary>
    /// The CompliancePack Output Helper interface.
    /// </summary>
    public interface ICompliancePackOutputHelper
    {
        /// <summary>
        /// Gets the dinstinct columns in the Product coverage.
        /// </summary>
        /// <param name="details">CompliancePack Output Details.</param>        
        List<TimeSpan> GetDistinctColumns(CompliancePackOutputDetailsDataContract details);

        /// <summary>
        /// Gets the rows.
        /// </summary>
        /// <param name="details">The compliance pack output details.</param>
        /// <param name="columnsCount">The columns count.</param>
        /// <param name="columnIndexes">The column start indexes.</param>
        /// <param name="activeCultureName">Name of the active culture.</param>
        /// <param name="deletedPrescriptionServices">The deleted prescription services.</param>
        List<ProductOutputCompliancePack> GetRows(CompliancePackOutputDetailsDataContract details, int columnsCount, Dictionary<TimeSpan, int> columnIndexes, string activeCultureName, List<Pharmacy.DataContract.Prescription.TxNumber> deletedPrescriptionServices);

        /// <summary>
        /// Loads the row details.
        /// </summary>
        /// <param name="productOutputCompliancePack">The product output CompliancePack.</param>
        /// <param name="columnsCount">The columns count.</param>
        /// <param name="columnIndexes">The column indexes.</param>
        /// <param name="startDate">The start date.</param>
        /// <param name="duration">Duration in days.</param>
        void LoadRowDetails(ProductOutputCompliancePack productOutputCompliancePack, int columnsCount, Dictionary<TimeSpan, int> columnIndexes, DateTime? startDate, short? duration);

        /// <summary>
        /// Determines whether this can load the row details.
        /// </summary>
        /// <param name="productOutputCompliancePack">The product output CompliancePack.</param>
        bool CanLoadRowDetails(ProductOutputCompliancePack productOutputCompliancePack);
    }
}
