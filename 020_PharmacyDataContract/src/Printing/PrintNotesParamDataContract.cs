/*
 * Notes print request that picks notes by their unique identifiers and sets how the printed notes
 * are grouped, on top of the shared printing parameters.
 */
using Infrastructure.DataContract;
using System.Runtime.Serialization;
using System.ComponentModel.DataAnnotations;
using System;
using System.Collections.Generic;
using Infrastructure.DataContract.Enum;

namespace Pharmacy.DataContract.Printing
{
    [DataContract]
    public class PrintNotesParamDataContract : PrintingParamDataContract
    {
        [DataMember]
        public List<Guid> NoteDetailUniqueIds { get; set; }

        [DataMember]
        public NoteGroupingType NoteGroupingType { get; set; }
    }
}
