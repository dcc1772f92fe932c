/*
 * Plain data pair of a storage key and its timestamp.
 */
using System;

namespace Infrastructure.Server.Helper
{
	public class ExternalStorageEntry
	{
		public string StorageKey { get; set; }

		public DateTime TimeStamp { get; set; }
	}
}
