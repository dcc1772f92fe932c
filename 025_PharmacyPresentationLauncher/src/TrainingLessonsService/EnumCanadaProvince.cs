namespace Pharmacy.Presentation.Launcher.TrainingLessonsService
{
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/Infrastructure.DataContract.Enum")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9032.0")]
    [System.SerializableAttribute()]
    public enum EnumCanadaProvince {
        
        /// <remarks/>
        None = 0,
        
        /// <remarks/>
        Alberta = 1,
        
        /// <remarks/>
        BritishColumbia = 2,
        
        /// <remarks/>
        Manitoba = 3,
        
        /// <remarks/>
        NewBrunswick = 4,
        
        /// <remarks/>
        NewfoundlandAndLabrador = 5,
        
        /// <remarks/>
        NovaScotia = 6,
        
        /// <remarks/>
        NorthwestTerritories = 7,
        
        /// <remarks/>
        Nunavut = 8,
        
        /// <remarks/>
        Ontario = 9,
        
        /// <remarks/>
        PrinceEdwardIsland = 10,
        
        /// <remarks/>
        Quebec = 11,
        
        /// <remarks/>
        Saskatchewan = 12,
        
        /// <remarks/>
        Yukon = 13,
    }
}
