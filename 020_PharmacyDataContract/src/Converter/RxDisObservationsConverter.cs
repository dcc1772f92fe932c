/*
 * Copies the observations list between RxDisObservations and the contract, running each direction
 * through CloneArray.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Infrastructure.Common.Converter;
using Pharmacy.DataContract.Prescription;

namespace Pharmacy.DataContract.Converter
{
    public class RxDisObservationsConverter: PharmacyConverterBase<RxDisObservations, PrescriptionServiceDataContract>
    {
        public override void Copy(CultureInfo culture, RxDisObservations source, PrescriptionServiceDataContract destination)
        {
            CopyTo(culture, source, destination);
        }

        public override void Copy(CultureInfo culture, PrescriptionServiceDataContract source, RxDisObservations destination)
        {
            CopyTo(culture, source, destination);
        }
        
        /// <summary>
        /// source.Observations is turned into an array with LINQ's ToArray, which throws
        /// ArgumentNullException if the contract's list is null.
        /// </summary>
        public static void CopyTo(CultureInfo culture, PrescriptionServiceDataContract source, RxDisObservations destination)
        {
            destination.Observations = CloneArray(source.Observations.ToArray());

        }

        public static void CopyTo(CultureInfo culture, RxDisObservations source, PrescriptionServiceDataContract destination)
        {
            // A null summary array gives the contract an empty list rather than null. After a
            // successful copy, the contract's Observations is therefore never null.
            destination.Observations = source.Observations != null ? CloneArray(source.Observations).ToList() : new List<Pharmacy.DataContract.DIS.DisObservationDataContract>();

        }
    }
}
