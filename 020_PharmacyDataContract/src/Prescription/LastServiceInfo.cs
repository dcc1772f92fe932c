/*
 * Plain class with no serialization attributes, holding a service id, its index and an optional
 * date.
 */
namespace Pharmacy.DataContract.Prescription
{
    public class LastServiceInfo
    {
        public long PrescriptionServiceId { get; set; }

        public int ServiceIndex { get; set; }

        public System.Nullable<System.DateTime> ServiceDate { get; set; }
    }
}
