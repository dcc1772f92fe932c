/*
 * Holds the filter view's two events. ApplyFilterEvent carries ApplyFilterEventArgs with the
 * source, and CancelFilterEvent carries only the source.
 */
using Pharmacy.Presentation.ViewModelService.Event;
using Pharmacy.Presentation.Container.Event.Prescription.Argument;
using Infrastructure.WPF.ViewModelService.Event;

namespace Pharmacy.Presentation.Container.Event.Prescription
{ 
    public class PrescriptionFilterViewModelEvent
	{
		#region Public Constructors

		public PrescriptionFilterViewModelEvent()
		{
		}

		#endregion

		#region Public Class

		/// <summary>
		/// Both properties use private setters, so unlike the protected ones used elsewhere, not
		/// even a subclass can replace them after the constructor runs.
		/// </summary>
		public class ApplyFilterEvent : IArgumentValue<ApplyFilterEventArgs>, IEventSource
        {
            public ApplyFilterEvent(IEventSourceIdentifier source, ApplyFilterEventArgs arg)
            {
                EventSourceIdentifier = source;
                Argument = arg;
            }
            #region IEventSource Members

            public IEventSourceIdentifier EventSourceIdentifier { get; private set; }
            public ApplyFilterEventArgs Argument { get; private set; }
            #endregion
        }

        /// <summary>
        /// Has no Argument because it implements only IEventSource.
        /// </summary>
        public class CancelFilterEvent : IEventSource
        {
            public IEventSourceIdentifier EventSourceIdentifier { get; protected set; }
            public CancelFilterEvent(IEventSourceIdentifier source)
            {
                EventSourceIdentifier = source;
            }
        }

        #endregion
	}
}
