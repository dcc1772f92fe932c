/*
 * Short form of a service location, with name, facility, address, establishment type, status and
 * location code. It is one item of DisServiceLocationSummaryResponseDataContract.LocationDetails,
 * and its Guid reads Guid.Empty when unset.
 */
using Infrastructure.DataContract;
using Infrastructure.DataContract.Common;
using System;

namespace Pharmacy.DataContract.DIS
{
    public class DisServiceLocationSummaryDataContract : DataContractBase
    {
        public string Name { get; set; }

        public string FacilityId { get; set; }

        public string Address { get; set; }

        public string City { get; set; }

        public string PostalCode { get; set; }

        public string EstablishmentTypeCode { get; set; }

        public Guid EstablishmentTypeUniqueId { get; set; }

        public string Status { get; set; }

        public string LocationCode { get; set; }
  }
}
