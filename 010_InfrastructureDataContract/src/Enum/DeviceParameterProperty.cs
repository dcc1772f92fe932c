namespace Infrastructure.DataContract.Enum
{
    /// <summary>
    /// Enumération des propriétés d’un paramètre d’un appareil (Workstation).
    /// </summary>
    public enum DeviceParameterProperty : short
    {
        /// <summary>
        /// Codes start at 1, so 0 is not a valid property.
        /// </summary>
        LogicalName = 1,

        /// <summary>
        /// Répertoire de sortie du fichier auto-lancé par Cyvivex
        /// </summary>
        FolderPath = 2,

        /// <summary>
        /// With no explicit value this takes 3, following FolderPath; the implicit members continue
        /// from there.
        /// </summary>
        ServerAddress,

        PortNumber,

        FaxServerAddress,

        /// <summary>
        /// Répertoire de sortie du auto-lancé par SynMed.
        /// </summary>
        DispenserFolderPath,

        PrinterSection,

        PollingInterval,

        PrintingMargin,

        /// <summary>
        /// Répertoire de sortie des logiciels ASSY conformément à la gestion de fichier 3D-Interface.
        /// </summary>
        DispenserFolderPathOutput,

        /// <summary>
        /// Pinned at 12, the same code the implicit count would give, so earlier members must keep
        /// their positions.
        /// </summary>
        DispenserElectronicMarFolderPath = 12,

        TargetIdentifier,

        AssignedIdentifier,

        TargetDeviceType,

        FileType,

        PollingIntervalInbound,

        /// <summary>
        /// Pinned at 18, after PollingIntervalInbound at 17. The members that follow count up from
        /// 19.
        /// </summary>
        ParataMini = 18,

        CopyFolderPath,

        PdfPrintingMode,

        IsFtpTransmissionActive,

        FtpProtocol,

        FtpHost,

        FtpPort ,

        FtpUser,

        FtpPassword,

        FtpFolder,

        FtpEncoding,

        NetworkPathUser,

        /// <summary>
        /// The implicit sequence ends here at 30.
        /// </summary>
        NetworkPathPassword,

        /// <summary>
        /// Base folder of the fax agent, under which its working folders lie.
        /// </summary>
        BasePath,

        /// <summary>
        /// Folder where the scanner writes its images.
        /// </summary>
        ImageFolderPath,

        /// <summary>
        /// Folder where the PacMed device writes its status files.
        /// </summary>
        UrsLocation
    }
}
