using Infrastructure.DataContract.Attributes;
using DeviceTypeRes = Infrastructure.DataContract.Resources.Enum.DeviceType;

namespace Infrastructure.DataContract.CDM.Enum
{
    /// <summary>
    /// Represents the different device types
    /// </summary>
    [EnumResource(typeof(DeviceTypeRes))]
    public enum DeviceType : short
    {
        /// <summary>
        /// Printer
        /// </summary>
        Printer = 1,

        /// <summary>
        /// Fax
        /// </summary>
        Fax = 2,

        /// <summary>
        /// Scanner
        /// </summary>
        Scanner = 3,

        /// <summary>
        /// Parata device
        /// </summary>
        Parata = 4,

        /// <summary>
        /// Pacmed device
        /// </summary>
        Pacmed = 5,

        /// <summary>
        /// SynMed device
        /// </summary>
        SynMed = 6,

        /// <summary>
        /// FastFill device
        /// </summary>
        FastFill = 7,

        /// <summary>
        /// Script Pro device
        /// </summary>
        ScriptPro = 8,

        /// <summary>
        /// Remote PPC
        /// </summary>
        RemotePpc = 9,

        /// <summary>
        /// Kirby Lester device
        /// </summary>
        KirbyLesterKLSR = 10,
        /// <summary>
        /// Condensed medication label printer (OnDemandService.CondensedMedicationLabel)
        /// </summary>
        CondensedMedicationLabel = 11,
        None = 0
    }
}
