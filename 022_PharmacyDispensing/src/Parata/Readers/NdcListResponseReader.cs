/*
 * Builds the dispenser inventory from an NdcInfoList event. Each NdcData child becomes one product
 * with its NDC, drug name and quantity, plus one device entry for each Device child holding that
 * device's name and quantity. Every listed field is required, so a missing element or a
 * non-integer quantity makes the whole read throw and no partial list is returned.
 */
namespace Pharmacy.Dispensing.Parata.Readers
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Linq;
    using System.Xml.Linq;
    using Infrastructure.DataContract.Dispenser;
    using Constants;
    using System.Diagnostics;

    [ExcludeFromCodeCoverage]
    [DebuggerStepThrough]
    public class NdcListResponseReader : ParataReaderBase<DispenserProductsDataContract>
    {
        protected override string MessageType
        {
            get { return ParataMessageType.Event; }
        }

        protected override DispenserProductsDataContract DoRead(string message)
        {
            var productsContract = new DispenserProductsDataContract();

            var xMessage = XElement.Parse(message);

            // Exactly one NdcInfoList anywhere in the message is required, and Single throws when
            // there are none or several.
            var xNdcInfoList = xMessage.Descendants(XName.Get(ParataMessageTag.NdcInfoList)).Single();

            foreach (var xNdcData in xNdcInfoList.Elements())
            {
                // Other children are skipped, so an empty list or one with no NdcData gives an
                // empty contract rather than an error.
                if (xNdcData.Name != XName.Get(ParataMessageTag.NdcData))
                {
                    continue;
                }

                var ndcDevices = new DispenserProductDataContract
                {
                    Ndc = ReadElement(xNdcData, ParataMessageTag.Ndc),
                    DrugName = ReadElement(xNdcData, ParataMessageTag.DrugName),
                    Qty = int.Parse(ReadElement(xNdcData, ParataMessageTag.Qty)),
                };

                // Device elements are optional, and a product with none keeps an empty NdcDevices
                // collection.
                foreach (var xDevice in xNdcData.Elements(XName.Get(ParataMessageTag.Device)))
                {
                    var ndcDevice = new DispenserDeviceDataContract
                    {
                        DeviceName = ReadElement(xDevice, ParataMessageTag.DeviceName),
                        Qty = int.Parse(ReadElement(xDevice, ParataMessageTag.Qty)),
                    };
                    ndcDevices.NdcDevices.Add(ndcDevice);

                }

                productsContract.Add(ndcDevices);
            }

            return productsContract;
        }

        private string ReadElement(XElement parent, string messageTag)
        {
            var x = parent.Element(XName.Get(messageTag));
            if (x == null)
            {
                throw new ArgumentException(string.Format("Read NdcInfoList: element '{0}' cannot be null.", messageTag));
            }
            return x.Value;
        }
    }
}
