/*
 * Pairs a channel name with the subscribe arguments registered for it.
 */
using Infrastructure.Client.Notification.Argument;

namespace Infrastructure.Client.Notification
{
	public class SubscribeCallBacks
	{
		public string Channel { get; set; }

		public SubscribeArguments Arguments { get; set; }
	}
}
