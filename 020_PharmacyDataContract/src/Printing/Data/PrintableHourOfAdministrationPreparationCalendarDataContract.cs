/*
 * Extends the hour-of-administration calendar with two more dose slots for preparations.
 * ComputeHourPosologies adds up the calendar's doses per slot by matching each value's column hour
 * against the positions in ExactTimeSpans. It then turns each total into text with
 * ProcessPosology. The two extra posology properties are read lazily: a read of a still-null field
 * calls CalculatePosologies before returning it.
 */
using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Enum;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Pharmacy.DataContract.Group;
using Pharmacy.DataContract.Prescription;

namespace Pharmacy.DataContract.Printing.Data
{
    public class PrintableHourOfAdministrationPreparationCalendarDataContract : PrintableHourOfAdministrationCalendarDataContract
    {
        /// <summary>
        /// These stay null until posologies are computed; null is the marker the getters test
        /// before calling CalculatePosologies.
        /// </summary>
        private string _additionalPreparationPosology1;
        private string _additionalPreparationPosology2;

        public PrintableHourOfAdministrationPreparationCalendarDataContract(
            HoaCalendarDataContract hoaCalendarDataContract,
            HoaCalendarDefinitionDataContract hoaCalendarDefinition,
            GroupDataContract group,
            string prescriptionDecodedSig,
            IEnumerable<TimeSpan> exactTimeSpans,
            CultureInfo cultureInfo,
            TimeZoneInfo timeZoneInfo)
            : base(hoaCalendarDataContract, hoaCalendarDefinition, group, prescriptionDecodedSig, exactTimeSpans, cultureInfo, timeZoneInfo)
        {
        }
        
        [PrintingMetaData(PrintingMetaDataItem.HorairePrepARep01Posologie)]
        public string AdditionalPreparationPosology1
        {
            get
            {
                // A null field triggers CalculatePosologies on read. The field is then returned as
                // it stands after that call.
                if (_additionalPreparationPosology1 == null)
                    CalculatePosologies();
                return _additionalPreparationPosology1;
            }
        }
        
        [PrintingMetaData(PrintingMetaDataItem.HorairePrepARep02Posologie)]
        public string AdditionalPreparationPosology2
        {
            get
            {
                if (_additionalPreparationPosology2 == null)
                    CalculatePosologies();
                return _additionalPreparationPosology2;
            }
        }

        protected override void ComputeHourPosologies()
        {
            // There is one running total per slot. A slot with no matching dose keeps 0 and still
            // goes through ProcessPosology.
            double numberMorningHourOfAdministration = 0;
            double numberNoonHourOfAdministration = 0;
            double numberDinnerHourOfAdministration = 0;
            double numberNightHourOfAdministration = 0;
            double numberAdditionalHourOfAdministration1 = 0;
            double numberAdditionalHourOfAdministration2 = 0;

            foreach (var value in HoaCalendarDataContract.Values)
            {
                // Values without a dose are skipped and add nothing to any slot.
                if (value.Value != null)
                {
                    var doseValue = (double)value.Value;
                    var hour = value.Column.Hour;
                    // When ExactTimeSpans is null, every value is ignored and all six totals stay
                    // 0.
                    if (ExactTimeSpans != null)
                    {
                        // The position in ExactTimeSpans picks the slot: 1st morning, 2nd noon,
                        // 3rd dinner, 4th night, and the 5th and 6th the two additional slots.
                        // Hours matching none of the first six are dropped, and if a time appears
                        // twice the earlier position wins. With times [08:00, 12:00, 17:00,
                        // 21:00], doses 1.5 and 0.5 at 12:00 give a noon total of 2.0, and a dose
                        // at 10:00 counts nowhere. The Count guards keep a missing position from
                        // falling back to default(TimeSpan), so with two times a dose at 00:00
                        // cannot land in dinner.
                        if (ExactTimeSpans.Any() && ExactTimeSpans.FirstOrDefault().Equals(hour))
                        {
                            numberMorningHourOfAdministration += doseValue;
                        }
                        else if (ExactTimeSpans.Count() > 1 && ExactTimeSpans.Skip(1).FirstOrDefault().Equals(hour))
                        {
                            numberNoonHourOfAdministration += doseValue;
                        }
                        else if (ExactTimeSpans.Count() > 2 && ExactTimeSpans.Skip(2).FirstOrDefault().Equals(hour))
                        {
                            numberDinnerHourOfAdministration += doseValue;
                        }
                        else if (ExactTimeSpans.Count() > 3 && ExactTimeSpans.Skip(3).FirstOrDefault().Equals(hour))
                        {
                            numberNightHourOfAdministration += doseValue;
                        }
                        else if (ExactTimeSpans.Count() > 4 && ExactTimeSpans.Skip(4).FirstOrDefault().Equals(hour))
                        {
                            numberAdditionalHourOfAdministration1 += doseValue;
                        }
                        else if (ExactTimeSpans.Count() > 5 && ExactTimeSpans.Skip(5).FirstOrDefault().Equals(hour))
                        {
                            numberAdditionalHourOfAdministration2 += doseValue;
                        }
                    }
                }
            }
            // The first four totals go to the inherited slots and the last two to the new fields.
            // All six are overwritten on every run.
            _morningPosology = ProcessPosology(numberMorningHourOfAdministration);
            _noonPosology = ProcessPosology(numberNoonHourOfAdministration);
            _dinnerPosology = ProcessPosology(numberDinnerHourOfAdministration);
            _nightPosology = ProcessPosology(numberNightHourOfAdministration);
            _additionalPreparationPosology1 = ProcessPosology(numberAdditionalHourOfAdministration1);
            _additionalPreparationPosology2 = ProcessPosology(numberAdditionalHourOfAdministration2);
        }
    }
}
