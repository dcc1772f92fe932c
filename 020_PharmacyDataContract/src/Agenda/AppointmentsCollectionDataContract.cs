/*
 * Serializes as a plain collection of AppointmentDataContract items, with all the List behaviour
 * for adding and indexing.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.Agenda
{
    [CollectionDataContract]
    public class AppointmentsCollectionDataContract : List<AppointmentDataContract>
    { }
}
