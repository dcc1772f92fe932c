using System;
using Infrastructure.DataContract.Attributes;
using ReportedReactionRes = Infrastructure.DataContract.Resources.Enum.ReportedReaction;

namespace Infrastructure.DataContract.Enum
{
    /// <summary>
    /// Represents the reactions that could happens with taking into account medication
    /// </summary>
    [EnumResource(typeof(ReportedReactionRes))]
    [Flags]
    public enum ReportedReaction
    {
        /// <summary>
        /// Bit flags: a report can list several reactions at once, and None (0) means no reaction.
        /// </summary>
        None = 0x00,
        SkinRash = 0x01,
        Nausea = 0x02,
        Vomiting = 0x04,
        Itching = 0x08,
        Flushing = 0x10,
        Anaphylaxis = 0x20,
        Diarrhea = 0x40,
        Headache = 0x80,
        Dizziness = 0x100,
        /// <summary>
        /// 0x200 is the highest bit in use; the next reaction would take 0x400.
        /// </summary>
        Other = 0x200
    }
}
