/*
 * Defines a single argument-less event for the history tree. ItemCheckedEvent records only which
 * source raised it, and the constructor sets Argument to null, which its private setter then keeps
 * fixed.
 */
using Pharmacy.Presentation.ViewModelService.Event;
using Infrastructure.WPF.ViewModelService.Event;

namespace Pharmacy.Presentation.Container.Event.Prescription
{
	public class HistoryServiceTreeItemViewModelEvent
	{
		#region Events class
			
		#region Prescription

		public class ItemCheckedEvent : IArgumentValue<object>, IEventSource
		{
			public ItemCheckedEvent(IEventSourceIdentifier sourceIdentifier)
			{
				EventSourceIdentifier = sourceIdentifier;
				Argument = null;
			}

			#region IEventSource Members

			public IEventSourceIdentifier EventSourceIdentifier { get; private set; }

			public object Argument { get; private set; }

			#endregion
		}
		#endregion
		#endregion
	}

}
