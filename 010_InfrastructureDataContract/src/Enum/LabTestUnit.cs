using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.Resources.Enum;

namespace Infrastructure.DataContract.Enum
{
    /// <summary>
    /// The members are numbered implicitly from None = 0, so each unit's value depends on its
    /// position. Add new units only at the end, because any insertion would shift the value of
    /// every unit after it.
    /// </summary>
    [EnumResource(typeof(Resources.Enum.LabTestUnit))]
    public enum LabTestUnit
    {
        None,
        /// <summary>
        /// The leading underscore is needed because an identifier cannot start with a digit.
        /// </summary>
        _10e12PerLiter,
        _10e9PerLiter,
        GramPerLiter,
        Percent,
        Second,
        MillimolePerLiter,
        UnitPerLiter,
        MilligramPerDeciliter,
        MilliunitPerLiter,
        MilliliterPerMinute,
        MicromolePerLiter,
        /// <summary>
        /// Kilogramme
        /// </summary>
        Kilogram,
        /// <summary>
        /// Livres
        /// </summary>
        Pound,
        /// <summary>
        /// Centimètres
        /// </summary>
        Centimeter,
        /// <summary>
        /// Pied
        /// </summary>
        Foot,
        /// <summary>
        /// Pouce
        /// </summary>
        Inch,
        /// <summary>
        /// Superficie du corps en m²
        /// </summary>
        SquareMeter,
        MillimeterOfMercury,
        BeatsPerMinute,
        /// <summary>
        /// Degrés Celsius
        /// </summary>
        Celsius,
        /// <summary>
        /// Degrés Fahrenheit
        /// </summary>
        Fahrenheit,
        /// <summary>
        /// Pied.Pouce
        /// </summary>
        FootInch,
        /// <summary>
        /// Gramme
        /// </summary>
        Grams,
        /// <summary>
        /// Milligramme
        /// </summary>
        Milligram,
        /// <summary>
        /// Mètres
        /// </summary>
        Meters,
        /// <summary>
        /// k/µL
        /// </summary>
        KPerUl,
        /// <summary>
        /// mg/g crea
        /// </summary>
        MgPerGcreat,
        /// <summary>
        /// Minute
        /// </summary>
        Min,
        /// <summary>
        /// mol/µL
        /// </summary>
        MolPerUl,
        /// <summary>
        /// ng/nL
        /// </summary>
        NgPerNl,
        /// <summary>
        /// µmol/m de corps
        /// </summary>
        UmolPerM,
        /// <summary>
        /// µU/mL
        /// </summary>
        Uunits,
        /// <summary>
        /// W
        /// </summary>
        W,
        /// <summary>
        /// Pg
        /// </summary>
        Pg,
        /// <summary>
        /// pg/mL
        /// </summary>
        PgPerMl,
        /// <summary>
        /// Titer
        /// </summary>
        Titer,
        /// <summary>
        /// µg/dL
        /// </summary>
        UgPerD,
        /// <summary>
        /// µg/g
        /// </summary>
        UgPerG,
        /// <summary>
        /// This run of members has no summary, so its display text comes only from the resource
        /// entry for the name.
        /// </summary>
        KuPerL,
        Cmh20,
        H,
        /// <summary>
        /// fL
        /// </summary>
        Fl,
        /// <summary>
        /// mm/H
        /// </summary>
        MmPerH,
        /// <summary>
        /// mmol/mm3
        /// </summary>
        MolPerMm3,
        MeqPerL,
        PerUl,
        /// <summary>
        /// µg/dL
        /// </summary>
        UgPerDl,
        UiuPerMl,
        /// <summary>
        /// /hpf
        /// </summary>
        Hpf,
        /// <summary>
        /// LGIU
        /// </summary>
        Lgiu,
        UunitsPerMl,
        Ml,
        /// <summary>
        /// M Cells/µL
        /// </summary>
        McellsPerUl,
        /// <summary>
        /// ng/mL
        /// </summary>
        NgPerMl,
        A,
        IuPerMl,
        PerMm3,
        MPerMm3,
        /// <summary>
        /// Breaths/min
        /// </summary>
        BreathsPerMin,
        LPerS,
        /// <summary>
        /// mg/L
        /// </summary>
        LmgPerL,
        /// <summary>
        /// pmol/mL
        /// </summary>
        PmolPerMl,
        /// <summary>
        /// g/dL
        /// </summary>
        GPerDl,
        /// <summary>
        /// µg/mL
        /// </summary>
        UgPerMl,
        /// <summary>
        /// K Cells/µL
        /// </summary>
        KcellsPerUl,
        /// <summary>
        /// ng/L
        /// </summary>
        NgPerL,
        /// <summary>
        /// Cells/µL
        /// </summary>
        CellsPerUl,
        /// <summary>
        /// nmol/L
        /// </summary>
        NmolPerL,
        /// <summary>
        /// K/mm3
        /// </summary>
        KPerMm3,
        /// <summary>
        /// µg/L
        /// </summary>
        UgPerL,
        IuPerL,
        Iu,
        UPerMl,
        L,
        /// <summary>
        /// mg/L
        /// </summary>
        MgPerL,
        /// <summary>
        /// L/min
        /// </summary>
        LPerMin,
        /// <summary>
        /// Positif / Négatif
        /// </summary>
        PositiveNegative
    }
}
