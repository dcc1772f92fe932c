namespace Pharmacy.DataContract.Prescription
{
    using System;
    using Infrastructure.DataContract.Formatter;
    using Enum;

    /// <summary>
    /// Extension Methods for transfer
    /// </summary>
    public static class TransferDataContractExtensions
    {
        /// <summary>
        /// Indicates if it's a transfer in or a transfer out
        /// </summary>
        /// <param name="transferDataContract"></param>
        /// <returns></returns>
        public static bool IsTransfer(this TransferDataContract transferDataContract)
        {
            // A null contract is treated as no transfer, so callers need no null check before
            // asking.
            return transferDataContract != null && transferDataContract.Type != TransferType.None;
        }

        /// <summary>
        /// Is Transfer In
        /// </summary>
        /// <param name="transferDataContract"></param>
        /// <returns></returns>
        public static bool IsTransferIn(this TransferDataContract transferDataContract)
        {
            return transferDataContract != null && transferDataContract.Type == TransferType.In;
        }

        /// <summary>
        /// Is Transfer Out
        /// </summary>
        /// <param name="transferDataContract"></param>
        /// <returns></returns>
        public static bool IsTransferOut(this TransferDataContract transferDataContract)
        {
            return transferDataContract != null && transferDataContract.Type == TransferType.Out;
        }

        /// <summary>
        /// Concats all the informations into on complete string formatted address
        /// </summary>
        /// <param name="transferDataContract"></param>
        /// <returns></returns>
        public static string EstablishmentFormattedAddress(this TransferDataContract transferDataContract)
        {
            // A null contract yields an empty string rather than throwing, matching the null
            // handling of the checks above.
            if (transferDataContract == null)
            {
                return string.Empty;
            }
            var formattedAddress = string.Empty;
            if (!string.IsNullOrEmpty(transferDataContract.EstablishmentAddress))
            {
                formattedAddress = transferDataContract.EstablishmentAddress;
            }
            // The province is only appended when a city is present, so a province alone never
            // appears in the output.
            if (!string.IsNullOrEmpty(transferDataContract.EstablishmentCity))
            {
                // Parts are joined with a leading space, so a missing street address leaves the
                // result starting with a space.
                formattedAddress = formattedAddress + " " + transferDataContract.EstablishmentCity;
                // Example: "12 Main St", "Laval" and a postal code give "12 Main St Laval
                // (<province description>) H7X 1A1".
                formattedAddress = formattedAddress + " (" + ProvinceFormatter.GetDescription(transferDataContract.EstablishmentProvince) + ")";
            }
            // The postal code is added even when street and city are empty, giving a result that
            // starts with a space.
            if (!string.IsNullOrEmpty(transferDataContract.EstablishmentPostalCode))
            {
                formattedAddress = formattedAddress + " " + transferDataContract.EstablishmentPostalCode;
            }
            return formattedAddress;
        }
    }
}
