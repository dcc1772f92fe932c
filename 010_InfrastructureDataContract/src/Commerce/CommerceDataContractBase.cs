/*
 * Serves as the base for the commerce contracts. It adds a virtual Timestamp that has no
 * DataMember attribute, so a derived contract must override it to attach serialization and display
 * attributes.
 */
using System;
using System.Runtime.Serialization;
using Infrastructure.DataContract.Interface;

namespace Infrastructure.DataContract.Commerce
{
	[DataContract]
	public class CommerceDataContractBase : DataContractBase, ITimestampable
	{
		public virtual DateTime Timestamp { get; set; }
	}
}
