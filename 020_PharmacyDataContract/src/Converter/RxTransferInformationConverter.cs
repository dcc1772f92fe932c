/*
 * Copies transfer details between RxTransferInformation and TransferDataContract in both
 * directions over the same set of members, mapping the contract's UniqueId to TransferUniqueId.
 * Reading from the contract is gated by IsTransfer(), and writing back by the info's Type being
 * anything but None. Each side's negative case is what the other side checks: a non-transfer
 * contract yields Type None, which the reverse copy then skips. The entity link and both
 * pharmacist objects go through Clone, while all other members are assigned as they are. Neither
 * CopyTo reads the culture argument.
 */
using System.Globalization;
using Infrastructure.Common.Converter;
using Pharmacy.DataContract.Prescription;
using Pharmacy.DataContract.Prescription.Enum;

namespace Pharmacy.DataContract.Converter
{
    /// <summary>
    /// The base class is generic over the info and contract types; its Copy overloads are
    /// overridden below, one for each direction.
    /// </summary>
    public class RxTransferInformationConverter : PharmacyConverterBase<RxTransferInformation, TransferDataContract>
    {
        public override void Copy(CultureInfo culture, RxTransferInformation source, TransferDataContract destination)
        {
            // Unlike the prescription converter, this passes the culture argument on as given.
            CopyTo(culture, source, destination);
        }

        public override void Copy(CultureInfo culture, TransferDataContract source, RxTransferInformation destination)
        {
            CopyTo(culture, source, destination);
        }

        /// <summary>
        /// Destination est de type RxTransferInformation
        /// </summary>
        public static void CopyTo(CultureInfo culture, TransferDataContract source, RxTransferInformation destination)
        {
            // For a non-transfer, only Type is reset to None; every other field keeps its previous
            // value on the destination.
            if (source.IsTransfer())
            {
                destination.TransferUniqueId = source.UniqueId;
                destination.ContactedPharmacistUniqueId = source.ContactedPharmacistUniqueId;
                destination.CreationDate = source.CreationDate;
                destination.CreationUserUniqueId = source.CreationUserUniqueId;
                destination.EntityLink = Clone(source.EntityLink);
                // Establishment fields are copied one by one rather than as an object, so the info
                // holds a flat snapshot of the establishment.
                destination.EstablishmentAddress = source.EstablishmentAddress;
                destination.EstablishmentChainUniqueId = source.EstablishmentChainUniqueId;
                destination.EstablishmentCity = source.EstablishmentCity;
                destination.EstablishmentFaxNumber = source.EstablishmentFaxNumber;
                destination.EstablishmentDisLocationId = source.EstablishmentDisLocationId;
                destination.EstablishmentName = source.EstablishmentName;
                destination.EstablishmentPhoneNumber = source.EstablishmentPhoneNumber;
                destination.EstablishmentPostalCode = source.EstablishmentPostalCode;
                destination.EstablishmentProvince = source.EstablishmentProvince;
                destination.EstablishmentTimeStamp = source.EstablishmentTimeStamp;
                destination.EstablishmentTypeUniqueId = source.EstablishmentTypeUniqueId;
                destination.EstablishmentUniqueId = source.EstablishmentUniqueId;
                destination.IsManualFaxNumber = source.IsManualFaxNumber;
                destination.TransferDate = source.TransferDate;
                destination.TransferredQty = source.TransferredQty;
                destination.Type = source.Type;
                destination.UserPharmacistUniqueId = source.UserPharmacistUniqueId;
                // UserPharmacistUniqueId and UserPharmacist are copied separately, so nothing here
                // checks that the Guid matches the cloned object.
                destination.UserPharmacist = Clone(source.UserPharmacist);
                destination.ContactedPharmacist = Clone(source.ContactedPharmacist);
                destination.DisAccepted = source.DisAccepted;
                destination.Complete = source.Complete;
                destination.IsElectronic = source.IsElectronic;
            }
            else
            {
                destination.Type = TransferType.None;
            }
        }

        /// <summary>
        /// Destination est de type TransferDataContract
        /// </summary>
        public static void CopyTo(CultureInfo culture, RxTransferInformation source, TransferDataContract destination)
        {
            // With Type None no field is copied, so the caller's destination keeps whatever it
            // held.
            if (source.Type == TransferType.None)
            {
                destination = null;
            }
            else
            {
                if (destination == null)
                    destination = new TransferDataContract();

                // Mirrors the other CopyTo member for member and in the same order, so a member
                // added to one direction should be added to the other to keep round trips whole.
                destination.UniqueId = source.TransferUniqueId;
                destination.ContactedPharmacistUniqueId = source.ContactedPharmacistUniqueId;
                destination.CreationDate = source.CreationDate;
                destination.CreationUserUniqueId = source.CreationUserUniqueId;
                destination.EntityLink = Clone(source.EntityLink);
                destination.EstablishmentAddress = source.EstablishmentAddress;
                destination.EstablishmentChainUniqueId = source.EstablishmentChainUniqueId;
                destination.EstablishmentCity = source.EstablishmentCity;
                destination.EstablishmentFaxNumber = source.EstablishmentFaxNumber;
                destination.EstablishmentDisLocationId = source.EstablishmentDisLocationId;
                destination.EstablishmentName = source.EstablishmentName;
                destination.EstablishmentPhoneNumber = source.EstablishmentPhoneNumber;
                destination.EstablishmentPostalCode = source.EstablishmentPostalCode;
                destination.EstablishmentProvince = source.EstablishmentProvince;
                destination.EstablishmentTimeStamp = source.EstablishmentTimeStamp;
                destination.EstablishmentTypeUniqueId = source.EstablishmentTypeUniqueId;
                destination.EstablishmentUniqueId = source.EstablishmentUniqueId;
                destination.IsManualFaxNumber = source.IsManualFaxNumber;
                destination.TransferDate = source.TransferDate;
                destination.TransferredQty = source.TransferredQty;
                // Type is copied too, so a round trip keeps the transfer kind as long as it is not
                // None.
                destination.Type = source.Type;
                destination.UserPharmacistUniqueId = source.UserPharmacistUniqueId;
                destination.UserPharmacist = Clone(source.UserPharmacist);
                destination.ContactedPharmacist = Clone(source.ContactedPharmacist);
                destination.DisAccepted = source.DisAccepted;
                destination.Complete = source.Complete;
                destination.IsElectronic = source.IsElectronic;
            }
        }
    }
}
