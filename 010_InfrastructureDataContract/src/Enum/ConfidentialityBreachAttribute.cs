/*
 * Empty marker attribute; any target may carry it once.
 */
using System;
using System.Linq;

namespace Infrastructure.DataContract.Enum
{
	[AttributeUsage(AttributeTargets.All, AllowMultiple = false)]
	public class ConfidentialityBreachAttribute : Attribute
	{
	}
}
