/*
 * Carries prescription service ids and the patient name for stakeholder parameters.
 */
using System;
using System.Collections.Generic;

namespace Pharmacy.Presentation.Model
{
    public class StakeHolderParametersAdditionalData
    {
        public List<Guid> PrescriptionServiceUniqueIds { get; set; }
        public string PatientName { get; set; }
    }
}
