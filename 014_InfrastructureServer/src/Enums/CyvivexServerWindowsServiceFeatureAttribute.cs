using System;

namespace Infrastructure.Server.Enums
{
	/// <summary>
	/// Marks a field as a CyvivexServer Windows service feature.
	/// </summary>
	[AttributeUsage(AttributeTargets.Field, AllowMultiple = false, Inherited = false)]
	public class CyvivexServerWindowsServiceFeatureAttribute : Attribute {}
}
