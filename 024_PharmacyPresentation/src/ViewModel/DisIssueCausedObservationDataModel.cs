/*
 * Exposes a DisCausedObservations for display as type and value text. Each text prefers the
 * current description and falls back to the raw coded value.
 */
using System;
using Infrastructure.DataContract.DIS;
using Pharmacy.Presentation.Container;

namespace Pharmacy.Presentation.ViewModel
{
    public class DisIssueCausedObservationDataModel : ContainerViewModel
    {
        public DisCausedObservations Observation { get; set; }

        public string ObservationType
        {
            get
            {
                // A missing or empty current description falls back to the code. For example, a
                // description "" with code "BP" yields "BP".
                return Observation.Type.Description?.Current?.Length > 0
                    ? Observation.Type.Description.Current
                    : Observation.Type.Value;
            }
        }

        public string ObservationValue
        {
            get
            {
                return Observation.Value.Description?.Current?.Length > 0
                    ? Observation.Value.Description.Current
                    : Observation.Value.Value;
            }
        }

        /// <summary>
        /// Rejects null so that the text properties can read Observation without checking.
        /// </summary>
        public DisIssueCausedObservationDataModel(DisCausedObservations observation)
            : base(typeof(DisIssueCausedObservationDataModel).Name)
        {
            if (observation == null)
                throw new ArgumentNullException(nameof(observation));

            Observation = observation;
        }
    }
}
