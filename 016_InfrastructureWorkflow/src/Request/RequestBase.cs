using System;

namespace Infrastructure.Workflow.Request
{
	/// <summary>
	/// A request tied to a queue key. UniqueId is new per instance, so requests sharing a key stay
	/// distinct.
	/// </summary>
	public class RequestBase<TResult>
	{
		public RequestBase(string queueKey, RequestProcessingCallback<TResult> processingCallback, RequestResultCallback<TResult> resultCallback)
		{
			QueueKey = queueKey;
			UniqueId = Guid.NewGuid();
			ResultCallback = resultCallback;
			ProcessingCallback = processingCallback;
		}

		public Guid UniqueId { get; private set; }
		public string QueueKey { get; private set; }
		public RequestResultCallback<TResult> ResultCallback { get; private set; }
		public RequestProcessingCallback<TResult> ProcessingCallback { get; private set; }
		/// <summary>
		/// Not set by the constructor, so State starts at the default of RequestState.
		/// </summary>
		public RequestState State { get; set; }
	}
}
