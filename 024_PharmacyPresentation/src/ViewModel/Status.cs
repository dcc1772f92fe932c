/*
 * Holds one appointment status choice for display: an image path, the status value and a
 * description, all compared together for equality.
 */
using System;
using Infrastructure.DataContract.Enum;
using Telerik.Windows.Controls;

namespace Pharmacy.Presentation.ViewModel
{
	public class Status : ViewModelBase, Interface.IStatus, IEquatable<Interface.IStatus>
	{
		public string ImageSource { get; set; }
		public AppointmentStatus AppointmentStatus { get; set; }
		public string StatusDescription { get; set; }

		public bool Equals(Interface.IStatus other)
		{
			// Throws when other, ImageSource or StatusDescription is null.
			return ImageSource.Equals(other.ImageSource) && AppointmentStatus == other.AppointmentStatus && StatusDescription.Equals(other.StatusDescription);
		}
	}
}
