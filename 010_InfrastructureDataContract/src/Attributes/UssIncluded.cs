/*
 * Attribute with one settable Name and no AttributeUsage restricting its targets.
 */
using System;

namespace Infrastructure.DataContract.Attributes
{
	public class UssIncluded : Attribute
	{
		public string Name { get; set; }
	}
}
