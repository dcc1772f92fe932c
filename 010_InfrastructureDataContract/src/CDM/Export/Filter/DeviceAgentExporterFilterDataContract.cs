/*
 * Filter whose Username and Name public fields serialize as XML attributes; XmlSerializer leaves
 * out either one when it is null.
 */
using System;
using System.Xml.Serialization;

namespace Infrastructure.DataContract.CDM.Export.Filter
{
    public class DeviceAgentExporterFilterDataContract : BaseExporterFilterDataContract
    {
        #region Attributes

        [XmlAttribute]
        public System.String Username;

        [XmlAttribute]
        public System.String Name;

        #endregion
    }
}
