namespace Pharmacy.Presentation.ViewportManager
{
    #region using


    #endregion using

    /// <summary>
    /// Defines the viewport key.
    /// </summary>
    public enum ViewportIdType
    {
        /// <summary>
        /// No specific navigation key. Mostly used to initialize navigation logic.
        /// </summary>
        None,

        /// <summary>
        /// Address keys
        /// </summary>
        Address,

        /// <summary>
        /// Patient keys
        /// </summary>
        Patient,

        /// <summary>
        /// Patient groups keys
        /// </summary>
        PatientGroups,

        /// <summary>
        /// Prescription keys
        /// </summary>
        Prescription,

        /// <summary>
        /// Produce keys
        /// </summary>
        Produit,

        /// <summary>
        /// Note keys
        /// </summary>
        Note,

        /// <summary>
        /// Management keys
        /// </summary>
        Management,

        /// <summary>
        /// Report keys
        /// </summary>
        Report,

        /// <summary>
        /// Message keys
        /// </summary>
        Messages,

        /// <summary>
        /// Group keys
        /// </summary>
        Group,

        /// <summary>
        /// Task keys
        /// </summary>
        Task,

        /// <summary>
        /// Vigilance keys
        /// </summary>
        RxVigilance,

        /// <summary>
        /// Professional Services keys
        /// </summary>
        ProfessionalServices,

        /// <summary>
        /// Pending transactions keys
        /// </summary>
        PendingTransactions,

        /// <summary>
        /// Dashboard keys
        /// </summary>
        Dashboard,

        /// <summary>
        /// Balance owing transactions keys
        /// </summary>
        BalanceOwingTransactions,

        /// <summary>
        /// Agenda keys
        /// </summary>
        Agenda,

        /// <summary>
        /// TorsaTro request keys
        /// </summary>
        TorsaTroRequests,

        /// <summary>
        /// PreAuthorized Refills keys
        /// </summary>
        PreAuthorizedRefills,

        /// <summary>
        /// Patient Level PreAuthorized Refills keys
        /// </summary>
        PreAuthorizedRefillsEP,


        /// <summary>
        /// Automatic Dispensers keys
        /// </summary>
        AutomaticDispensersTransactions,

        /// <summary>
        /// Patient messages keys
        /// </summary>
        PatientMessages,

        /// <summary>
        /// Task item keys
        /// </summary>
        TaskItems,


        /// <summary>
        /// LabTests keys
        /// </summary>
        LabTests,

        /// <summary>
        /// CarePlan keys
        /// </summary>
        CarePlanNote,

        /// <summary>
        /// Vaccination keys
        /// </summary>
        Vaccination,

        /// <summary>
        /// Work orders keys
        /// </summary>
        WorkOrders,

        /// <summary>
        /// Compliance pack keys
        /// </summary>
        CompliancePack,

        /// <summary>
        /// Note browser keys
        /// </summary>
        NoteBrowser,

        /// <summary>
        /// Professional Note browser keys
        /// </summary>
        ProfessionalNoteBrowser,

        ProductCreateFromMedNG,
        Manufacturing,
        Print,

        /// <summary>
        /// Professional service history detail keys
        /// </summary>
        ProfessionalServiceHistoryDetail

    }
}
