/*
 * Exposes one work order's delivery and due-date details as localized strings for printing, each
 * property tagged with the PrintingMetaData item it fills. The constructor rejects a null work
 * order or province list, so the getters read the work order without null checks. The city,
 * province and postal code getters still treat the delivery address as optional. The province list
 * is searched to turn the address's province reference into its abbreviation. Culture and time
 * zone go to the base class, whose helpers and localized templates the date and phone properties
 * use.
 */
using System;
using System.Globalization;
using System.Linq;

using Infrastructure.DataContract.Address;
using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Formatter;

using Pharmacy.DataContract.Printing.Enum;
using Pharmacy.DataContract.Transaction;

namespace Pharmacy.DataContract.Printing.Data
{
    public class PrintableWorkOrderDataContract : PrintableDataContract
    {
        /// <summary>
        /// Lookup table for province abbreviations. It may be empty, but it is not null after
        /// construction.
        /// </summary>
        private readonly ProvinceDataContract[] _provinceDataContracts;

        /// <summary>
        /// Set only by the constructor, and readable by callers that need the raw work order.
        /// </summary>
        public WorkOrderDataContract WorkOrderDataContract { get; private set; }

        public PrintableWorkOrderDataContract(
            WorkOrderDataContract workOrderDataContract, ProvinceDataContract[] provinceDataContracts, CultureInfo cultureInfo, TimeZoneInfo timeZone)
            : base(cultureInfo, timeZone)
        {
            if (workOrderDataContract == null)
            {
                throw new ArgumentNullException("workOrderDataContract");
            }

            if (provinceDataContracts == null)
            {
                throw new ArgumentNullException("provinceDataContracts");
            }

            WorkOrderDataContract = workOrderDataContract;
            _provinceDataContracts = provinceDataContracts;
        }

        [PrintingMetaData(PrintingMetaDataItem.WorkOrderResponsibleLastName)]
        public string WorkOrderResponsibleLastName
        {
            get
            {
                return WorkOrderDataContract.ResponsibleLastName();
            }
        }

        [PrintingMetaData(PrintingMetaDataItem.WorkOrderResponsibleFirstName)]
        public string WorkOrderResponsibleFirstName
        {
            get
            {
                return WorkOrderDataContract.ResponsibleFirstName();
            }
        }

        [PrintingMetaData(PrintingMetaDataItem.WorkOrderNum)]
        public string WorkOrderNum
        {
            get
            {
                return WorkOrderDataContract.WorkOrderNum.ToString();
            }
        }

        [PrintingMetaData(PrintingMetaDataItem.WorkOrderDueDate)]
        public string WorkOrderDueDate
        {
            get
            {
                // A work order without a due date prints an empty string. Otherwise the
                // date-and-time text fills the localized WorkOrderDueDateText template.
                if (WorkOrderDataContract.DueDate.HasValue == false)
                {
                    return String.Empty;
                }

                return string.Format(
                    this.GetLocalizedValue(PrintingTemplateTag.WorkOrderDueDateText),
                    ToDateTimeString(WorkOrderDataContract.DueDate.Value, true));
            }
        }

        [PrintingMetaData(PrintingMetaDataItem.WorkOrderDueDateShort)]
        public string WorkOrderDueDateShort
        {
            get
            {
                // The short form uses the date only, wrapped by the ParenthesisText template.
                if (WorkOrderDataContract.DueDate.HasValue == false)
                {
                    return String.Empty;
                }

                return string.Format(
                    this.GetLocalizedValue(PrintingTemplateTag.ParenthesisText),
                    ToShortDateString(WorkOrderDataContract.DueDate.Value, true));
            }
        }

        [PrintingMetaData(PrintingMetaDataItem.WorkOrderDeliveryPhone)]
        public string WorkOrderDeliveryPhone
        {
            get
            {
                // Formats the number and extension together in the document's culture.
                return PhoneNumberFormatter.GetFormattedPhoneNumberWithAbbreviatedExtension(
                    WorkOrderDataContract.DeliveryPhoneNumber,
                    WorkOrderDataContract.DeliveryPhoneExtension,
                    true,
                    CultureInfo);
            }
        }

        [PrintingMetaData(PrintingMetaDataItem.WorkOrderDeliveryAddress)]
        public string WorkOrderDeliveryAddress
        {
            get
            {
                return WorkOrderDataContract.DeliveryAddress.FormattedAddress();
            }
        }

        [PrintingMetaData(PrintingMetaDataItem.WorkOrderDeliveryCity)]
        public string WorkOrderDeliveryCity
        {
            get
            {
                // Null, not empty, when there is no delivery address.
                return WorkOrderDataContract.DeliveryAddress?.City;
            }
        }

        [PrintingMetaData(PrintingMetaDataItem.WorkOrderDeliveryProvinceCode)]
        public string WorkOrderDeliveryProvinceCode
        {
            get
            {
                // The match is by UniqueId against the supplied list, and the first hit is used. A
                // missing province and a failed match both give an empty string rather than null.
                if (WorkOrderDataContract.DeliveryAddress?.Province == null)
                {
                    return string.Empty;
                }

                ProvinceDataContract province =
                    _provinceDataContracts
                        .Where(p => p.UniqueId == WorkOrderDataContract.DeliveryAddress.Province.UniqueId)
                        .FirstOrDefault();

                if (province != null)
                {
                    return province.Abbreviation.Current;
                }

                return string.Empty;
            }
        }

        [PrintingMetaData(PrintingMetaDataItem.WorkOrderDeliveryZipCode)]
        public string WorkOrderDeliveryZipCode
        {
            get
            {
                return WorkOrderDataContract.DeliveryAddress?.PostalCode;
            }
        }

        [PrintingMetaData(PrintingMetaDataItem.WorkOrderDeliveryComment)]
        public string WorkOrderDeliveryComment
        {
            get
            {
                return WorkOrderDataContract.DeliveryComment;
            }
        }
    }
}
