/*
 * Carries the user's choice of how to import: ImportOptionSelectionEvent pairs a source with one
 * value of the nested ImportOptionselection enum.
 */
using Pharmacy.Presentation.ViewModelService.Event;
using Infrastructure.WPF.ViewModelService.Event;

namespace Pharmacy.Presentation.Container.Event.Prescription
{ 
	public class PrescriptionDisImportOptionsEvent
	{	
		#region Public Constructors

		public PrescriptionDisImportOptionsEvent()
		{
		}

        /// <summary>
        /// Cancel is listed first and so has value 0, which is what default(ImportOptionselection)
        /// or an unset field of this type yields.
        /// </summary>
        public enum ImportOptionselection
        {
            Cancel,
            CreateOneRx,
            CreateOneRxForEachPosology,
            CreateOneRxForEachDispenseInstruction,
            CreateOneRxWithMultiplePosologies
        }
        #endregion

		#region Public Class

		/// <summary>
		/// Both properties have protected setters, so only the constructor or a subclass sets them.
		/// </summary>
		public class ImportOptionSelectionEvent : IArgumentValue<ImportOptionselection>, IEventSource
		{
            public IEventSourceIdentifier EventSourceIdentifier { get; protected set; }

            public ImportOptionselection Argument { get; protected set; }

            public ImportOptionSelectionEvent(IEventSourceIdentifier source, ImportOptionselection argument) 
			{
                EventSourceIdentifier = source;
                Argument = argument;
			}
		}
		#endregion
	}
}
