namespace Pharmacy.Presentation.Launcher.TrainingLessonsService
{
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/Infrastructure.DataContract.Enum")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9032.0")]
    [System.SerializableAttribute()]
    public enum EnumTimeZone {
        
        /// <remarks/>
        GmtStandardTime,
        
        /// <remarks/>
        PacificStandardTime,
        
        /// <remarks/>
        MountainStandardTime,
        
        /// <remarks/>
        CanadaCentralStandardTime,
        
        /// <remarks/>
        CentralStandardTime,
        
        /// <remarks/>
        EasternStandardTime,
        
        /// <remarks/>
        AtlanticStandardTime,
        
        /// <remarks/>
        NewfoundlandStandardTime,
    }
}
