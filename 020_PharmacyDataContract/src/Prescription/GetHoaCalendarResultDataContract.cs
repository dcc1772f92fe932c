/*
 * Extends the HOA calendar request contract, so a reply repeats the prescription id and adds one
 * calendar.
 */
using Infrastructure.DataContract.Interface;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.Prescription
{
	[DataContract]
	public class GetHoaCalendarResultDataContract : GetHoaCalendarDataContract
	{
		[DataMember]
		public HoaCalendarDataContract HoaCalendar { get; set; }
	}
}
