/*
 * Input bundle of identifiers for the user-context health professional, the responsible pharmacist
 * and the establishment. It also carries a concurrent list of card identifiers and a flag to skip
 * loading external providers.
 */
using System;
using Infrastructure.Common.Collection;

namespace Pharmacy.DataContract.Workflow.InputContextParameter
{
    public class LoadCommonInputContextParameterDataContract
    {
        public Guid UserContextHealthProfessionalUniqueId { get; set; }
        public Guid UserContextResponsiblePharmacistUniqueId { get; set; }
        public Guid EstablishmentUniqueId { get; set; }
        public ConcurrentList<Guid> CardUniques { get; set; }
        public bool AvoidLoadExternalProviders { get; set; }
    }
}
