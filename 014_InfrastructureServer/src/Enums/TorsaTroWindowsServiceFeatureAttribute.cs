using System;

namespace Infrastructure.Server.Enums
{
	/// <summary>
	/// Marks a field as a TorsaTro Windows service feature.
	/// </summary>
	[AttributeUsage(AttributeTargets.Field, AllowMultiple = false, Inherited = false)]
	public class TorsaTroWindowsServiceFeatureAttribute : Attribute {}
}
