namespace Infrastructure.DataContract.Enum
{
    /// <summary>
    /// Sources des données de conversion
    /// </summary>
    public enum ConversionSources
    {
        /// <summary>
        /// Source inconnu
        /// </summary>
        None,

        /// <summary>
        /// Logiciel Cyvivex, Naxys (Ramq)
        /// </summary>
        Cyvivex,

        /// <summary>
        /// Logiciel Mentor, Pépin
        /// </summary>
        Mentor,

        /// <summary>
        /// Logiciel Pharma 2000, Excelcium
        /// </summary>
        AssystRx,

        /// <summary>
        /// Logiciel Flexipharm, Flexiware
        /// </summary>
        Flexipharm,

        /// <summary>
        /// Logiciel PraxisLab, Lorinser
        /// </summary>
        PraxisLab,

        /// <summary>
        /// Logiciel Xd3, Flexiware
        /// </summary> 

        Xd3,

        /// <summary>
        /// Logiciel PrioRx, Fiplex
        /// </summary>
        PrioRx,

        /// <summary>
        /// Logiciel Simplicity, PharmaClick
        /// </summary>
        Simplicity,

        /// <summary>
        /// Logiciel Kroll, Data
        /// </summary>
        Kroll,

        /// <summary>
        /// Logiciel Logipharm, FirstDataBank
        /// </summary>
        Logipharm,
        Imperial,
        MetricFromImperial,
        AutoFromImperial,
        Interwork,
        Rxcel
    }
}
