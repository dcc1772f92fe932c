using System;

namespace Pharmacy.DataContract.Patient
{
    /// <summary>
    /// Contains information on a patient in the pharmacy's active population.
    /// 
    /// Uses ADO.NET Entity framework to execute a stored procedure and construct
    /// this object directly rather than using the mapper..  For that reason, DataContractBase
    /// is not used as that requires some additional parameters in the constructor
    /// specific to this class.
    /// </summary>
    [System.Runtime.Serialization.DataContract]
    public class ReadPatientListResult
    {
        #region Patient:
        /// <summary>
        /// A plain long key, since this type is built straight from a stored procedure and does not
        /// derive from DataContractBase.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public long Id {get;set;}

        [System.Runtime.Serialization.DataMember]
        public string FirstName {get;set;}

        [System.Runtime.Serialization.DataMember]
        public string LastName {get;set;}
        #endregion

        #region  Demographic Information:
        /// <summary>
        /// yyyy-MM-dd
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public DateTime? Birth {get;set;}

        /// <summary>
        /// PatientGenderType (1=Male, 2=Female, 3=Unspecified)
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public byte? Gender {get;set;}
      
        /// <summary>
        /// Street Number of residence
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public int? StreetNumber {get;set;}

        /// <summary>
        /// Number Suffix (ie. 1st floor)
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public string NumberSuffix {get;set;}
        
        /// <summary>
        /// Street Name
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public string StreetName {get;set;}

        /// <summary>
        /// Street Direction - as displayed before Street Name
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public Int16? StreetDirection {get;set;}

        /// <summary>
        /// Unit Number, Apartment or Suite Number
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public string UnitSuiteApt {get;set;}

        /// <summary>
        /// City of residence
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public string City {get;set;}    
        
        /// <summary>
        /// <see cref="StateProvinceDataContract"/> (Unical ID - UID)
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public Guid? ProvinceUniqueId {get;set;}

        /// <summary>
        /// Postal Code
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public string PostalCode {get;set;}

        /// <summary>
        /// PH Number
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public string PHNumber {get;set;}

        /// <summary>
        /// Default Phone Number
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public string DefaultPhoneNumber {get;set;}
       
        /// <summary>
        /// Email Address
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public string Email {get;set;}

        /// <summary>
        /// Card Names.
        /// Type QPatientCardType - separated by ','
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public string CardNames {get;set;}
        #endregion
        
        #region Patient Location Information:
        /// <summary>
        /// Patient Wing
        /// </summary>
        [System.Runtime.Serialization.DataMember]       
        public string Wing {get;set;}

        /// <summary>
        /// Patient Floor
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public string Floor {get;set;}

        /// <summary>
        /// Patient Room
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public string Room {get;set;}

        /// <summary>
        /// Patient Bed
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public string Bed {get;set;}

        /// <summary>
        /// Patient Table
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public string Table {get;set;}
        #endregion

        #region QPatientGroup
        /// <summary>
        /// Group Name.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public string GroupName {get;set;}

        /// <summary>
        /// Group Reference Number.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public Guid? GroupUniqueId {get;set;}
        #endregion

        #region Statistical Data

        /// <summary>
        /// Patient's last Dispensing occurrence, Dispensing.SentToPatientDate
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public DateTime? LastDispenseDate {get;set;}  

        #endregion
    }
}
