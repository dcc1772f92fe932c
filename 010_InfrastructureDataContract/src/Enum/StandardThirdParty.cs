/*
 * Third-party identifiers in three ranges: payers from 0 to 48, Dis members from 1000 to 1012, and
 * other services from 1100 upward.
 */
namespace Infrastructure.DataContract.Enum
{
    public enum StandardThirdParty
    {
        /// <summary>
        /// Ramq = 0 is the default value.
        /// </summary>
        Ramq = 0,
        Odb = 1,
        Assure = 2,
        AlbertaBlueCross = 3,
        Appq = 4,
        BlueCross = 5,
        Capss = 6,
        ClaimSecure = 7,
        Esi = 8,
        Esorse = 9,
        GreenShield = 10,
        Johnson = 11,
        ManitobaBlueCross = 12,
        MbPharmacare = 13,
        Mdm = 14,
        MedicConstruction = 15,
        Medirect = 16,
        Mhcsi = 17,
        NationalDefence = 18,
        NbPdp = 19,
        NewfoundlandAndLabrador = 20,
        NexgenRx = 21,
        Nihb = 22,
        NovaScotia = 23,
        Nunatsiavut = 24,
        PaperClaim = 25,
        Phscp = 26,
        Rcmp = 27,
        Refugees = 28,
        Ssq = 29,
        SyndicatAlcan = 30,
        VeteransAffairs = 31,
        WorkersPei = 32,
        Bayer = 33,
        MediAsSolution = 34,
        Saaq = 35,
        Segic = 36,
        CanadianBenefitProviders = 37,
        RocheDiagnostics = 38,
        LifeScan = 39,
        Accerta = 40,
        Cnesst = 41,
        CsuranceCa = 42,
        Saskatchewan = 43,
        /// <summary>
        /// The Dis members run 1000 to 1012, one for each of the thirteen provinces and
        /// territories.
        /// </summary>
        DisAlberta = 1000,
        DisBritishColumbia = 1001,
        DisManitoba = 1002,
        DisNewBrunswick = 1003,
        DisNewfoundlandAndLabrador = 1004,
        DisNovaScotia = 1005,
        DisNorthwestTerritories = 1006,
        DisNunavut = 1007,
        DisOntario = 1008,
        DisPrinceEdwardIsland = 1009,
        DisQuebec = 1010,
        DisSaskatchewan = 1011,
        DisYukon = 1012,

        /// <summary>
        /// Service members take 1100 to 1104, then 1107 and 1109 to 1114; 1105, 1106 and 1108 are
        /// unused.
        /// </summary>
        TorsaTro = 1100,
        Cyvivex = 1101,
        RxVigilance = 1102,
        SrFax = 1103,
        ConcordFax = 1104,

        /// <summary>
        /// Linked Pharmacy (Web Portal)
        /// </summary>
        LinkedPharmacy = 1107,
        CyvivexSharedServices = 1109,
        PharmacyLinkB2bNetwork = 1110,
        PharmacyLinkPatientNetwork = 1111,
        ExternalProviderStatusNotifications = 1112,
        Fedex = 1113,
        CanadaPost = 1114,

        /// <summary>
        /// Acadie to Canada continue the low range at 44 to 48 after Saskatchewan = 43, even though
        /// they are declared last. The next free low number is 49.
        /// </summary>
        Acadie = 44,

        Restigouche = 45,

        Maritimes = 46,

        RestigoucheNationalDefence = 47,
        Canada = 48
    }
}
