/*
 * Maps each pack Guid to its list of pack coverages, alongside an optional service date.
 */
using Infrastructure.DataContract.CDM;
using System;
using System.Collections.Generic;

namespace Pharmacy.Presentation.Container.Event.Prescription.Argument
{
    public class PackCoveragesChangedArgument
    {
        public Dictionary<Guid, List<PackCoverageDataContract>> PackCoverages { get; set; }
        public DateTime? ServiceDate { get; set; }
    }
}
