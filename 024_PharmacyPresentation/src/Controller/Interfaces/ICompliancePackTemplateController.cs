using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Printing;
using Pharmacy.DataContract.Printing;
using System;
using System.Collections.Generic;

namespace Pharmacy.Presentation.Controller.Interfaces
{
    /// <summary>
    /// Interface for handling and controlling CompliancePack printing
    /// INTERFACE
    /// </summary>
    public interface ICompliancePackTemplateController
    {
        /// <summary>
        /// Save CompliancePack Template
        /// </summary>
        /// <param name="data">PrintCompliancePackParamDataContract</param>
        /// <returns>Guid</returns>
        Guid Save(PrintCompliancePackParamDataContract data);

        /// <summary>
        /// Delete CompliancePack Template
        /// </summary>
        /// <param name="data">PrintCompliancePackParamDataContract</param>
        void Delete(PrintCompliancePackParamDataContract data);

        /// <summary>
        /// Load all template not marked as "deleted from list"
        /// </summary>
        void LoadAllTemplate(Action<PrintCompliancePackParamDataContract[]> callback);

        /// <summary>
        /// Get the details of a single template
        /// </summary>
        PrintCompliancePackParamDataContract ReadTemplate(Guid templateUniqueId);

        /// <summary>
        /// Reads the list template.
        /// </summary>
        /// <param name="templateUniqueIds">The template unique ids.</param>
        PrintCompliancePackParamDataContract[] ReadListTemplate(GuidListDataContract templateUniqueIds);

        /// <summary>
        /// Read the printing preference references for the CompliancePack template passed in parameter
        /// </summary>
        /// <param name="uniqueId">The unique id of the printing preference.</param>
        List<PrintingPreferenceReferenceDataContract> ReadPrintingPreferencereReferences(Guid uniqueId);
    }
}
