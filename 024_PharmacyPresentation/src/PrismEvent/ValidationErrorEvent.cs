using System.Collections;
using System.ServiceModel;
using Infrastructure.DataContract.Error;
using Infrastructure.WPF.PrismEvent;
using Microsoft.Practices.Prism.Events;

namespace Pharmacy.Presentation.PrismEvent
{
    /// <summary>
    /// Published when a service call fails its validation; carries the fault and where it was raised.
    /// </summary>
    public class ValidationErrorEvent : CompositePresentationEvent<ValidationErrorEvent>, IValidationErrorEvent
    {
        public FaultException<ValidationJalsavanError> Error { get; set; }

        public string TargetName { get; set; }

        public string MethodName { get; set; }

        public IList MessageCollection { get; set; }
    }
}
