/*
 * Request contract for the notes of one module type, limited to the listed source unique
 * identifiers; its own identity fields are inherited from DataContractBase.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Infrastructure.DataContract;

namespace Pharmacy.DataContract.Message.Note
{
    [DataContract]
    public class NotePerModuleRequest : DataContractBase
    {
        [DataMember]
        public ModuleType ModuleType { get; set; }

        /// <summary>
        /// Sources unique identfiers
        /// </summary>
        [DataMember]
        public List<Guid> Sources { get; set; }
    }
}
