/*
 * Copies each ingredient of a compound into an extended record and, where the ingredient names a
 * product, fills its AHFS class from the product's classifications in the central data service.
 * The result keeps the input order and holds one entry per ingredient, whether or not a class was
 * found.
 */
using System.Collections.Generic;
using System.Linq;
using Pharmacy.Common.Interface;
using Pharmacy.DataContract.Prescription;
using System;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Enum;
using Infrastructure.Proxy;

namespace Pharmacy.Common.Helper
{
    public class CompoundHelper : ICompoundHelper
    {
        /// <summary>
        /// This is a factory rather than a client, and it is invoked once for each ingredient that
        /// has a product id, so each lookup gets whatever client the factory returns at that
        /// moment.
        /// </summary>
        private readonly Func<IPharmacyCdmServiceSimpleClient> _centralDataComponentFactory;
        public CompoundHelper(Func<IPharmacyCdmServiceSimpleClient> centralDataComponentFactoryFactory)
        {
            _centralDataComponentFactory = centralDataComponentFactoryFactory;
        }

        public List<PrescriptionCompoundCompositionExtendedDataContract> ConvertToPrescriptionCompoundCompositionExtended(PrescriptionCompoundCompositionsDataContract compoundComposition)
        {
            List<PrescriptionCompoundCompositionExtendedDataContract> prescriptionCompoundCompositionExtendedCollection = new List<PrescriptionCompoundCompositionExtendedDataContract>();

            // A null composition collection would throw here when enumeration starts.
            foreach (PrescriptionCompoundCompositionDataContract prescriptionCompoundComposition in compoundComposition)
            {
                PrescriptionCompoundCompositionExtendedDataContract prescriptionCompoundCompositionExtended = new PrescriptionCompoundCompositionExtendedDataContract(prescriptionCompoundComposition);

                // An ingredient with an empty product id skips the service call and keeps whatever
                // AhfsClass the copy constructor gave it.
                if (prescriptionCompoundCompositionExtended.ProductUniqueId != Guid.Empty)
                {
                    ProductClassificationDataContract[] productClassifications = _centralDataComponentFactory().ReadAllProductClassifications(prescriptionCompoundCompositionExtended.ProductUniqueId);

                    if (productClassifications != null)
                    {
                        // When several AHFS classifications exist, only the first one returned is
                        // used.
                        ProductClassificationDataContract productClassification = productClassifications.FirstOrDefault(classification => classification.Classification.ClassificationType == ClassificationType.Ahfs);

                        if (productClassification != null)
                        {
                            prescriptionCompoundCompositionExtended.AhfsClass = productClassification.Classification.Value;
                        }
                    }
                }

                prescriptionCompoundCompositionExtendedCollection.Add(prescriptionCompoundCompositionExtended);
            }

            return prescriptionCompoundCompositionExtendedCollection;
        }
    }
}
