/*
 * Lets a NotificationChannel value subscribe itself: its ToString text becomes the channel name
 * and the client's Subscribe result is returned. A null client throws ArgumentNullException.
 */
using System;
using Infrastructure.Common.Notification;
using Infrastructure.Client.Notification.Argument;

namespace Infrastructure.Client.Notification
{
	public static class NotificationChannelExtensions
	{
		public static bool Subscribe<T>(this NotificationChannel channel, INotificationClient notificationClient, Action<T> successCallback)
		{
			if (notificationClient == null)
			{
				throw new ArgumentNullException("notificationClient");
			}
			return notificationClient.Subscribe(new SubscribeArguments<T>(channel.ToString(), successCallback));
		}
	}
}
