/*
 * Bundles the callbacks and options passed to a notification client's Connect.
 * SignalRNotificationClient copies the exception, register and token-expired callbacks into its
 * own fields at Connect, so changing them afterwards has no effect.
 */
using System;
using Infrastructure.DataContract.Error;

namespace Infrastructure.Client.Notification.Argument
{
	public class ConnectionArguments
	{
		public ConnectionArguments(Action<string, NotificationError> exceptionCallback, Action<Guid> registerCallback)
		{
			ExceptionCallbak = exceptionCallback;
			RegisterCallback = registerCallback;
		}

		/// <summary>
		/// Same callbacks, plus a responsible-pharmacist id stored alongside them.
		/// </summary>
		public ConnectionArguments(Guid responsiblePharmacist, Action<string, NotificationError> exceptionCallback, Action<Guid> registerCallback)
			: this(exceptionCallback, registerCallback)
		{
			ResponsiblePharmacist = responsiblePharmacist;
		}

		public bool Synchronous { get; set; }

		public Action<int> MaxRetryCallback { get; set; }

		public Guid ResponsiblePharmacist { get; set; }

		public Action<Guid> RegisterCallback { get; set; }

		public Action TokenExiredCallback { get; set; }

		public Action<string, NotificationError> ExceptionCallbak { get; set; }
	}
}
