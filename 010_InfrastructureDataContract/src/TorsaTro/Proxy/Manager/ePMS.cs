namespace Infrastructure.DataContract.TorsaTro.Proxy.Manager
{
    using System.Runtime.Serialization;

    /// <summary>
    /// Logiciels de gestion de pharmacie
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Namespace = "http://schemas.datacontract.org/2004/07/MelvoNiaLib.Codes", Name = "ePMS")]
    public enum ePMS : int
    {
        /// <summary>
        /// AssystRxL
        /// </summary>
        [EnumMember(Value = "AssystRxL")]
        AssystRxL = 0,

        /// <summary>
        /// Kroll (version de SoftInnov)
        /// </summary>
        [EnumMember(Value = "Kroll")]
        Kroll = 1,

        /// <summary>
        /// Cyvivex (version de SoftInnov)
        /// </summary>
        [EnumMember(Value = "Cyvivex")]
        Cyvivex = 2,

        /// <summary>
        /// Rx assystena
        /// </summary>
        [EnumMember(Value = "AssystRxA")]
        AssystRxA = 3,

        /// <summary>
        /// Sysmiplicity
        /// </summary>
        [EnumMember(Value = "Simplicity")]
        Simplicity = 4,

        /// <summary>
        /// HealthWatch
        /// </summary>
        [EnumMember(Value = "HealthWatch")]
        HealthWatch = 5,

        /// <summary>
        /// XD3
        /// </summary>
        [EnumMember(Value = "Xd3")]
        Xd3 = 6,

        /// <summary>
        /// Fillware
        /// </summary>
        [EnumMember(Value = "Fillware")]
        Fillware = 7
    }
}
