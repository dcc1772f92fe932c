namespace Pharmacy.DataContract
{
    /// <summary>
    /// Stored as a byte, so every value must stay within 0 to 255; values step by ten and end at
    /// 240.
    /// </summary>
    public enum ModuleType : byte
    {
        None = 0,
        Address = 10,
        Patient = 20,
        Prescription = 30,
        Product = 40,
        Workflow = 50,
        Note = 60,
        ClinicalProblems = 70,
        MedicalConditions = 80,
        DispensingOptions = 90,
        PrescriptionStatus = 100,
        SpecialConsideration = 110,
        PatientProfessionalService = 120,
        Observation = 130,
        Authorization = 140,
        PharmacyCompliancePacks = 150,
        Stakeholder = 160,
        PrescriptionCancelReason = 170,
        ServiceCancelReason = 180,
        ClinicalService = 190,
        ProfessionalServiceCancelReason = 200,
        PatientConsent = 210,
        Vaccination = 220,
        PrescriptionSelection = 230,
        DIS_EServices = 240
    }
}
