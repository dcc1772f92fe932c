/*
 * Marker attribute with no members, placed at most once on a field and not inherited.
 */
using System;

namespace Infrastructure.Server.Enums
{
	[AttributeUsage(AttributeTargets.Field, AllowMultiple = false, Inherited = false)]
	public class AgendaWindowsServiceFeatureAttribute : Attribute {}
}
