/*
 * Converts a consent event from the GetConsentDirective reply into the DsqPatientConcentement
 * business object. It keeps the serialized event as Xml and reads the event's effective-time
 * bounds into DateDebut and DateFin.
 */
namespace Syrafen.Shared.DSQ.Usagers
{
    using System;
    using Syrafen.Shared.Common;
    using Syrafen.Shared.DSQ.Usagers.WebServices.GetConsentDirective;

    using DsqPatientRefus = Syrafen.Shared.DSQ.BusinessObjects.DsqPatientConcentement;
    public static class RegistreDesRefusExtension
    {

        /// <summary>
        /// Lower limit for start dates: a parsed low bound must be strictly later than this value
        /// to be kept.
        /// </summary>
        private static readonly DateTime ConsentLowMinValue;
        static RegistreDesRefusExtension()
        {
            ConsentLowMinValue = new DateTime(2007, 1, 1);
        }


        /// <summary>
        /// A null event yields an empty object instead of an exception.
        /// </summary>
        public static DsqPatientRefus ToDsqPatientRefus(this COCT_MT470002CAQC_V01ConsentEvent consentEvent)
        {
            DsqPatientRefus result = new DsqPatientRefus();
            if (consentEvent != null)
            {
                result.Xml = Syrafen.Shared.Common.XmlHelper.XmlSerializeToString(consentEvent);
                if (consentEvent.effectiveTime != null && consentEvent.effectiveTime.ItemsElementName != null)
                {
                    var effectiveTime = consentEvent.effectiveTime;
                    // Because ItemsElementName and Items are parallel arrays, the index of the low
                    // marker locates its value. A non-IVXB_TS item at that index makes the cast
                    // throw InvalidCastException.
                    int indexLow = Array.IndexOf(effectiveTime.ItemsElementName, ItemsChoiceType3.low);
                    if (indexLow > -1)
                    {
                        var ivxbTSLow = (IVXB_TS)effectiveTime.Items[indexLow];
                        if (ivxbTSLow.value != null)
                        {
                            var low = DsqDateParser.Parse(ivxbTSLow.value, true);
                            // A low bound equal to or earlier than ConsentLowMinValue leaves
                            // DateDebut at its default.
                            if (low > ConsentLowMinValue)
                            { 
                                result.DateDebut = low;
                            }
                        }
                    }

                    int indexHigh = Array.IndexOf(effectiveTime.ItemsElementName, ItemsChoiceType3.high);
                    if (indexHigh > -1)
                    {
                        var ivxbTSHigh = (IVXB_TS)effectiveTime.Items[indexHigh];
                        if (ivxbTSHigh.value != null)
                        {
                            // The high bound has no minimum check and is stored as parsed.
                            result.DateFin = DsqDateParser.Parse(ivxbTSHigh.value, true);
                        }
                    }
                }
            }
            return result;
        }

    }
}
