/*
 * Observation kinds numbered 0 to 18, with Undefined as the default. Measured and stated height
 * and weight each have their own member (1 to 4). Blood pressure has a combined member at 6 beside
 * systolic at 7 and diastolic at 8.
 */
namespace Pharmacy.DataContract.Patient.Enum
{
    public enum ObservationType
    {
        Undefined = 0,
        BodyHeightMeasured = 1,
        BodyHeightStated = 2,
        BodyWeightMeasured = 3,
        BodyWeightStated = 4,
        HeartBeat = 5,
        BloodPressure = 6,
        IntravascularSystolic = 7,
        IntravascularDiastolic = 8,
        BodyTemperature = 9,
        GlucoseTestAuto = 10,
        RespiratoryRate = 11,
        GlucoseTestManual = 12,
        Pressure = 13,
        HeartFrequencyConstrant = 14,
        BMI = 15,
        BloodGlucose = 16,
        MorningGlycemiaFasting = 17,
        BloodOxygenSaturation = 18
    }
}
