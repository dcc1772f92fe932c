/*
 * Events raised by the external module grid item: a third-party group identifier event and a
 * payload carrying an insurance contract.
 */
using System;
using Pharmacy.Presentation.ViewModelService.Event;
using Infrastructure.WPF.ViewModelService.Event;
using Pharmacy.DataContract.Patient;

namespace Pharmacy.Presentation.Container.Event.Prescription
{
    public class NmsExternalModuleGridViewItemModelEvent
    {
        /// <summary>
        /// Only forwards both constructor arguments to the namespace-level
        /// ThirdPartyGroupIdentifierEvent, giving a distinct nested type with the same members.
        /// </summary>
        public class ThirdPartyGroupIdentifierEvent : Container.Event.Prescription.ThirdPartyGroupIdentifierEvent { public ThirdPartyGroupIdentifierEvent(IEventSourceIdentifier sourceIdentifier, String source) : base(sourceIdentifier, source) { } }

        public class GetInsuranceEvent : IArgumentValue<InsuranceDataContract>, IEventSource
        {
            public GetInsuranceEvent(IEventSourceIdentifier source,
                                    InsuranceDataContract arg)
            {
                this.EventSourceIdentifier = source;
                this.Argument = arg;
            }

            public IEventSourceIdentifier EventSourceIdentifier { get; private set; }

            /// <summary>
            /// This setter is public, so any holder of the payload can replace the insurance after
            /// construction.
            /// </summary>
            public InsuranceDataContract Argument { get; set; }
        }
    }
}
