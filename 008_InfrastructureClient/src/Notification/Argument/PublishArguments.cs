/*
 * Serializes a typed payload to JSON with type names embedded, for the untyped base publish
 * arguments.
 */
using System;
using Newtonsoft.Json;

namespace Infrastructure.Client.Notification.Argument
{
	public class PublishArguments<TType> : PublishArguments
	{
		public PublishArguments(String channel, TType objType)
			: base(channel, JsonConvert.SerializeObject(objType, new JsonSerializerSettings
				{
					TypeNameHandling = TypeNameHandling.All
				})) { }
	}
}
