/*
 * Carries the callback a notification client runs once its connection succeeds.
 */
using System;

namespace Infrastructure.Client.Notification.Argument
{
	public class BindConnectArguments
	{
		public BindConnectArguments(Action connectCallback)
		{			
			ConnectCallback = connectCallback;
		}

		public Action ConnectCallback { get; set; }
	}
}
